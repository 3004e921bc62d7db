/*
 * Freezes a physics gate while the player is inside its trigger and releases it once the player
 * leaves.
 */
using System;
using TouchScript.Gestures;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class IOHandleRotatingGate : MonoBehaviour
{
	public bool isBeingTouched;

	public IOHandleRotatingGate()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// A kinematic body ignores forces and collisions, so the gate holds still while touched
		// and moves freely again afterwards.
		if (isBeingTouched)
		{
			((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).isKinematic = true;
		}
		else
		{
			((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).isKinematic = false;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// Only colliders tagged Player change the flag; other objects entering or leaving have no
		// effect.
		if (other.gameObject.tag == "Player")
		{
			isBeingTouched = true;
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			isBeingTouched = false;
		}
	}

	public virtual void Main()
	{
	}
}
