/*
 * Each frame, copies the z component of this object's Rigidbody angular velocity, in radians per
 * second, into angVel.
 */
using System;
using UnityEngine;

[Serializable]
public class IOGetRigidbodyAngularVelocity : MonoBehaviour
{
	public float angVel;

	public IOGetRigidbodyAngularVelocity()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		angVel = GetComponent<Rigidbody>().angularVelocity.z;
	}
}
