/*
 * Whenever the player enters this trigger, sends the player back to where it stood when this
 * component started. It also plays a sound and adds one to the fall count kept on the object
 * tagged DataBank.
 */
using UnityEngine;

[System.Serializable]
 public class IORestartTrigger : MonoBehaviour
	{		
		private GameObject mainCharacter;
		private Vector3 startingPosition;
		public AudioClip returnToStart;
		private GameObject dataBank;
		
		public IORestartTrigger ()
		{
		}

		public virtual void Start ()
		{
			mainCharacter = GameObject.FindGameObjectWithTag("Player");
			dataBank = GameObject.FindGameObjectWithTag("DataBank");
			// Captured once, so the reset point is the player's position at the moment this Start
			// ran.
			startingPosition = mainCharacter.transform.position;
		}

		public virtual void Update ()
		{
			
		}

		public virtual void OnTriggerEnter (Collider hit)
		{
			if (mainCharacter && hit.tag == "Player") {
				mainCharacter.transform.position = startingPosition;
				((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(returnToStart);
				((IODataBank)dataBank.GetComponent(typeof(IODataBank))).numberOfFalls = ((IODataBank)dataBank.GetComponent(typeof(IODataBank))).numberOfFalls + 1;
			}
		}

		public virtual void Main ()
		{
		}
	}
