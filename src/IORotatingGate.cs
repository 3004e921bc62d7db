/*
 * Copies its Rigidbody's angular velocity into the public angVel field every frame, where it shows
 * in the inspector.
 */
using UnityEngine;

[System.Serializable]
 public class IORotatingGate : MonoBehaviour
	{
		public Vector3 angVel;
		
		public IORotatingGate ()
		{
		}

		public virtual void Start ()
		{
		}

		public virtual void Update ()
		{
			angVel = GetComponent<Rigidbody>().angularVelocity;
		}

		public virtual void Main ()
		{
		}
	}
