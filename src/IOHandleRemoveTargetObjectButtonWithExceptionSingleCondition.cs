/*
 * While the mouse drags over this object's collider, sets targetObjectWasPicked on the associated
 * target's IOTargetObjectProperties2. The handler does not consult conditionObject, so the flag is
 * set on every drag frame whatever that object's state.
 */
using System;
using TouchScript.Gestures;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class IOHandleRemoveTargetObjectButtonWithExceptionSingleCondition : MonoBehaviour
{
	public GameObject associatedTargetObject;

	public GameObject conditionObject;

	private GameObject theGame;

	public IOHandleRemoveTargetObjectButtonWithExceptionSingleCondition()
	{
	}

	public virtual void Start()
	{
		theGame = GameObject.FindGameObjectWithTag("TheGame");
	}

	public virtual void OnMouseDrag()
	{
		((IOTargetObjectProperties2)associatedTargetObject.GetComponent(typeof(IOTargetObjectProperties2))).targetObjectWasPicked = true;
	}

	public virtual void Main()
	{
	}
}
