/*
 * Allows only one of three target objects to stay enabled once a movable object snaps into it.
 * Start pairs each target with a MovableObject-tagged object on its layer. Each frame, Update
 * reads the snap and pick flags on all three targets' IOTargetObjectProperties2 and rewrites their
 * objectDisabled flags. The last check can override the others.
 */
using System;
using TouchScript.Gestures;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class IOHandleTargetAvailabilitySetOf3 : MonoBehaviour
{
	public GameObject object1;

	public GameObject object2;

	public GameObject object3;

	private GameObject[] movableObjects;

	private GameObject relevantMovableObject1;

	private GameObject relevantMovableObject2;

	private GameObject relevantMovableObject3;

	public IOHandleTargetAvailabilitySetOf3()
	{
	}

	public virtual void Start()
	{
		movableObjects = GameObject.FindGameObjectsWithTag("MovableObject");
		foreach (GameObject movableObject in movableObjects)
		{
			// The Unity bool test skips a target that is unassigned or destroyed; when several
			// movable objects share a layer, the one found last is kept.
			if (object1 && movableObject.layer == object1.layer)
			{
				relevantMovableObject1 = movableObject;
			}
			if (object2 && movableObject.layer == object2.layer)
			{
				relevantMovableObject2 = movableObject;
			}
			if (object3 && movableObject.layer == object3.layer)
			{
				relevantMovableObject3 = movableObject;
			}
		}
	}

	public virtual void Update()
	{
		// Update tests none of the three references, so all of them must be assigned. When no
		// target is filled, all three are enabled.
		if (!((IOTargetObjectProperties2)object1.GetComponent(typeof(IOTargetObjectProperties2))).movableObjectSnappedIntoTargetPos && !((IOTargetObjectProperties2)object2.GetComponent(typeof(IOTargetObjectProperties2))).movableObjectSnappedIntoTargetPos && !((IOTargetObjectProperties2)object3.GetComponent(typeof(IOTargetObjectProperties2))).movableObjectSnappedIntoTargetPos)
		{
			((IOTargetObjectProperties2)object1.GetComponent(typeof(IOTargetObjectProperties2))).objectDisabled = false;
			((IOTargetObjectProperties2)object2.GetComponent(typeof(IOTargetObjectProperties2))).objectDisabled = false;
			((IOTargetObjectProperties2)object3.GetComponent(typeof(IOTargetObjectProperties2))).objectDisabled = false;
		}
		// Each of the next three checks matches only when exactly one target is filled: that
		// target stays enabled and the other two are disabled.
		if (((IOTargetObjectProperties2)object1.GetComponent(typeof(IOTargetObjectProperties2))).movableObjectSnappedIntoTargetPos && !((IOTargetObjectProperties2)object2.GetComponent(typeof(IOTargetObjectProperties2))).movableObjectSnappedIntoTargetPos && !((IOTargetObjectProperties2)object3.GetComponent(typeof(IOTargetObjectProperties2))).movableObjectSnappedIntoTargetPos)
		{
			((IOTargetObjectProperties2)object1.GetComponent(typeof(IOTargetObjectProperties2))).objectDisabled = false;
			((IOTargetObjectProperties2)object2.GetComponent(typeof(IOTargetObjectProperties2))).objectDisabled = true;
			((IOTargetObjectProperties2)object3.GetComponent(typeof(IOTargetObjectProperties2))).objectDisabled = true;
		}
		if (((IOTargetObjectProperties2)object2.GetComponent(typeof(IOTargetObjectProperties2))).movableObjectSnappedIntoTargetPos && !((IOTargetObjectProperties2)object1.GetComponent(typeof(IOTargetObjectProperties2))).movableObjectSnappedIntoTargetPos && !((IOTargetObjectProperties2)object3.GetComponent(typeof(IOTargetObjectProperties2))).movableObjectSnappedIntoTargetPos)
		{
			((IOTargetObjectProperties2)object2.GetComponent(typeof(IOTargetObjectProperties2))).objectDisabled = false;
			((IOTargetObjectProperties2)object1.GetComponent(typeof(IOTargetObjectProperties2))).objectDisabled = true;
			((IOTargetObjectProperties2)object3.GetComponent(typeof(IOTargetObjectProperties2))).objectDisabled = true;
		}
		// With two or three targets filled, no check matches. Example: object2 and object3 filled
		// with object1 empty fails all four checks, so the flags keep the values from the last
		// frame.
		if (((IOTargetObjectProperties2)object3.GetComponent(typeof(IOTargetObjectProperties2))).movableObjectSnappedIntoTargetPos && !((IOTargetObjectProperties2)object1.GetComponent(typeof(IOTargetObjectProperties2))).movableObjectSnappedIntoTargetPos && !((IOTargetObjectProperties2)object2.GetComponent(typeof(IOTargetObjectProperties2))).movableObjectSnappedIntoTargetPos)
		{
			((IOTargetObjectProperties2)object3.GetComponent(typeof(IOTargetObjectProperties2))).objectDisabled = false;
			((IOTargetObjectProperties2)object1.GetComponent(typeof(IOTargetObjectProperties2))).objectDisabled = true;
			((IOTargetObjectProperties2)object2.GetComponent(typeof(IOTargetObjectProperties2))).objectDisabled = true;
		}
		// Runs last, so a pick on any target enables all three, even right after a check above
		// disabled two of them.
		if (((IOTargetObjectProperties2)object1.GetComponent(typeof(IOTargetObjectProperties2))).targetObjectWasPicked || ((IOTargetObjectProperties2)object2.GetComponent(typeof(IOTargetObjectProperties2))).targetObjectWasPicked || ((IOTargetObjectProperties2)object3.GetComponent(typeof(IOTargetObjectProperties2))).targetObjectWasPicked)
		{
			((IOTargetObjectProperties2)object1.GetComponent(typeof(IOTargetObjectProperties2))).objectDisabled = false;
			((IOTargetObjectProperties2)object2.GetComponent(typeof(IOTargetObjectProperties2))).objectDisabled = false;
			((IOTargetObjectProperties2)object3.GetComponent(typeof(IOTargetObjectProperties2))).objectDisabled = false;
		}
	}

	public virtual void Main()
	{
	}
}
