/*
 * Holds timing values for a text element, set by the constructor or the inspector, and on Start
 * looks up the scene object tagged "TheGame"; no per-frame logic is defined.
 */
using UnityEngine;

[System.Serializable]
 public class IOOscillateTextLevel0 : MonoBehaviour
	{
		public float duration;
		public bool textureActive;
		public float amplitude;
		public GameObject characterSelectButton;
		public float timeSinceStart;
		public float timeToAppear;
		public bool ranOnce;
		private bool bypass;
		public GameObject theGame;
		private bool triggered;
		
		public IOOscillateTextLevel0 ()
		{
			duration = 1.0f;
			textureActive = true;
			timeToAppear = 10.0f;
		}

		public virtual void Start ()
		{
			// FindGameObjectWithTag returns null when no active object has the tag, which would
			// leave theGame null.
			theGame = GameObject.FindGameObjectWithTag ("TheGame");
		}

		public virtual void Main ()
		{
		}
	}
