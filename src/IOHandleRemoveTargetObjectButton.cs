/*
 * While the mouse drags over this object's collider, sets targetObjectWasPicked on the
 * IOTargetObjectProperties2 of the associated target. OnMouseDrag runs each frame the drag lasts,
 * so the flag is written again every frame.
 */
using System;
using TouchScript.Gestures;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class IOHandleRemoveTargetObjectButton : MonoBehaviour
{
	public GameObject associatedTargetObject;

	private GameObject theGame;

	public IOHandleRemoveTargetObjectButton()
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
