/*
 * Spins this platform around x while the player is in its trigger and stops that spin when the
 * player leaves. Both changes apply only while the master object is almost still on x.
 */
using System;
using TouchScript.Gestures;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class IOHandleRotatingPlatformAroundX : MonoBehaviour
{
	public GameObject masterObjectForRotation;

	public float angularVelocityXLimit;

	public float targetAngularVelocity;

	public Vector3 currentAngularVelocity;

	public Vector3 masterAngularVelocity;

	public IOHandleRotatingPlatformAroundX()
	{
		angularVelocityXLimit = 0.01f;
		targetAngularVelocity = -5f;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Copies both angular velocities into public fields each frame, where they can be watched
		// in the Inspector.
		currentAngularVelocity = ((Rigidbody)GetComponent(typeof(Rigidbody))).angularVelocity;
		masterAngularVelocity = ((Rigidbody)masterObjectForRotation.GetComponent(typeof(Rigidbody))).angularVelocity;
	}

	public virtual void OnTriggerStay(Collider collider)
	{
		if (collider.gameObject.tag == "Player")
		{
			// Only a master x spin of at most 0.01 rad/s in size lets this run: 0.005 passes, but
			// -0.2 blocks it.
			if (!(Mathf.Abs(((Rigidbody)masterObjectForRotation.GetComponent(typeof(Rigidbody))).angularVelocity.x) > angularVelocityXLimit))
			{
				Vector3 angularVelocity = ((Rigidbody)GetComponent(typeof(Rigidbody))).angularVelocity;
				// Sets x spin to -5 rad/s on every stay frame, and keeps the y and z spin as they
				// were.
				angularVelocity.x = targetAngularVelocity;
				((Rigidbody)GetComponent(typeof(Rigidbody))).angularVelocity = angularVelocity;
				Debug.Log("1");
			}
		}
	}

	public virtual void OnTriggerExit(Collider collider)
	{
		if (collider.gameObject.tag == "Player")
		{
			if (!(Mathf.Abs(((Rigidbody)masterObjectForRotation.GetComponent(typeof(Rigidbody))).angularVelocity.x) > angularVelocityXLimit))
			{
				Vector3 angularVelocity = ((Rigidbody)GetComponent(typeof(Rigidbody))).angularVelocity;
				// Clears only the x spin; y and z are kept, under the same gate on the master's x
				// spin.
				angularVelocity.x = 0;
				((Rigidbody)GetComponent(typeof(Rigidbody))).angularVelocity = angularVelocity;
				Debug.Log("2");
			}
		}
	}

	public virtual void Main()
	{
	}
}
