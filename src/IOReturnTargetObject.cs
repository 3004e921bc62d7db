/*
 * Marks this target as picked when it is hit by anything tagged NodeObject while the
 * inspector-assigned node object reports it was picked.
 */
using UnityEngine;

[System.Serializable]
 public class IOReturnTargetObject : MonoBehaviour
	{
		public GameObject nodeObject;
		
		public IOReturnTargetObject ()
		{
		}

		public virtual void Start ()
		{
		}

		public virtual void Update ()
		{
		}

		public virtual void OnCollisionEnter (Collision collision)
		{
			// The flag is read from nodeObject, not from the colliding object, so any hit tagged
			// NodeObject counts; this code only ever sets it true.
			if (collision.gameObject.tag == "NodeObject" && ((IONodeObjectProperties)nodeObject.GetComponent(typeof(IONodeObjectProperties))).nodeObjectWasPicked) {
				((IOTargetObjectProperties2)GetComponent(typeof(IOTargetObjectProperties2))).targetObjectWasPicked = true;
			}
		}

		public virtual void Main ()
		{
		}
	}
