/*
 * While the mouse drags over this object's collider, sets targetObjectWasPicked on the associated
 * target's IOTargetObjectProperties2. The handler does not consult conditionObject1 or
 * conditionObject2, and it writes the flag on every drag frame.
 */
using System;
using TouchScript.Gestures;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class IOHandleRemoveTargetObjectButtonWithException : MonoBehaviour
{
	public GameObject associatedTargetObject;

	public GameObject conditionObject1;

	public GameObject conditionObject2;

	private GameObject theGame;

	public IOHandleRemoveTargetObjectButtonWithException()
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
