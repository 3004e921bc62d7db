/*
 * Lets the player rotate a reflector by pressing on it. The body is kinematic except while the
 * mouse button is held on it, so physics can turn it only during that press.
 */
using System;
using TouchScript.Gestures;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class IOHandleRotatingReflector : MonoBehaviour
{
	public Transform currentTransform;

	public bool active;

	public Quaternion currentRotation;

	public IOHandleRotatingReflector()
	{
	}

	public virtual void Start()
	{
		// Stores a reference to the Transform, not a copy of its rotation.
		currentTransform = transform;
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = true;
	}

	public virtual void Update()
	{
		if (!active)
		{
			transform.rotation = currentTransform.rotation;
		}
		// Mirrors the current rotation into a public field every frame.
		currentRotation = currentTransform.rotation;
	}

	public virtual void OnMouseDown()
	{
		// Turning kinematic off hands the body to physics for as long as the button is held.
		active = true;
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = false;
	}

	public virtual void OnMouseUp()
	{
		// On release, the body becomes kinematic again, which fixes the reflector at its new
		// angle.
		currentTransform = transform;
		active = false;
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = true;
	}

	public virtual void Main()
	{
	}
}
