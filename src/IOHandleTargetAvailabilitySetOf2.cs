/*
 * Allows only one of two target objects to stay enabled once a movable object snaps into it. Start
 * pairs each target with a MovableObject-tagged object on its layer. Each frame, Update reads the
 * snap and pick flags on both targets' IOTargetObjectProperties2 and rewrites their objectDisabled
 * flags. Later checks override earlier ones in the same frame.
 */
using System;
using TouchScript.Gestures;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class IOHandleTargetAvailabilitySetOf2 : MonoBehaviour
{
	public GameObject object1;

	public GameObject object2;

	private GameObject[] movableObjects;

	private GameObject relevantMovableObject1;

	private GameObject relevantMovableObject2;

	public IOHandleTargetAvailabilitySetOf2()
	{
	}

	public virtual void Start()
	{
		movableObjects = GameObject.FindGameObjectsWithTag("MovableObject");
		foreach (GameObject movableObject in movableObjects)
		{
			// The Unity bool test skips a target that is unassigned or destroyed; if several
			// movable objects share a layer, the last one found wins.
			if (object1 && movableObject.layer == object1.layer)
			{
				relevantMovableObject1 = movableObject;
			}
			if (object2 && movableObject.layer == object2.layer)
			{
				relevantMovableObject2 = movableObject;
			}
		}
	}

	public virtual void Update()
	{
		// Unlike Start, Update does not test object1 or object2, so both must be assigned.
		if (!((IOTargetObjectProperties2)object1.GetComponent(typeof(IOTargetObjectProperties2))).movableObjectSnappedIntoTargetPos && !((IOTargetObjectProperties2)object2.GetComponent(typeof(IOTargetObjectProperties2))).movableObjectSnappedIntoTargetPos)
		{
			((IOTargetObjectProperties2)object1.GetComponent(typeof(IOTargetObjectProperties2))).objectDisabled = false;
			((IOTargetObjectProperties2)object2.GetComponent(typeof(IOTargetObjectProperties2))).objectDisabled = false;
		}
		// When exactly one target is filled, the other is disabled. When both are filled, none of
		// the first three checks match, so the flags keep the values from the previous frame.
		if (((IOTargetObjectProperties2)object1.GetComponent(typeof(IOTargetObjectProperties2))).movableObjectSnappedIntoTargetPos && !((IOTargetObjectProperties2)object2.GetComponent(typeof(IOTargetObjectProperties2))).movableObjectSnappedIntoTargetPos)
		{
			((IOTargetObjectProperties2)object1.GetComponent(typeof(IOTargetObjectProperties2))).objectDisabled = false;
			((IOTargetObjectProperties2)object2.GetComponent(typeof(IOTargetObjectProperties2))).objectDisabled = true;
		}
		if (((IOTargetObjectProperties2)object2.GetComponent(typeof(IOTargetObjectProperties2))).movableObjectSnappedIntoTargetPos && !((IOTargetObjectProperties2)object1.GetComponent(typeof(IOTargetObjectProperties2))).movableObjectSnappedIntoTargetPos)
		{
			((IOTargetObjectProperties2)object2.GetComponent(typeof(IOTargetObjectProperties2))).objectDisabled = false;
			((IOTargetObjectProperties2)object1.GetComponent(typeof(IOTargetObjectProperties2))).objectDisabled = true;
		}
		// Runs last, so a pick on either target enables both even if a check above just disabled
		// one. Example: object1 snapped and object2 picked leaves both flags false.
		if (((IOTargetObjectProperties2)object1.GetComponent(typeof(IOTargetObjectProperties2))).targetObjectWasPicked || ((IOTargetObjectProperties2)object2.GetComponent(typeof(IOTargetObjectProperties2))).targetObjectWasPicked)
		{
			((IOTargetObjectProperties2)object1.GetComponent(typeof(IOTargetObjectProperties2))).objectDisabled = false;
			((IOTargetObjectProperties2)object2.GetComponent(typeof(IOTargetObjectProperties2))).objectDisabled = false;
		}
	}

	public virtual void Main()
	{
	}
}
