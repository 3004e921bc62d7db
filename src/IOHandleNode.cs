/*
 * Exposes a public Collider array in the Inspector; Start, Update, OnTriggerStay and Main all have
 * empty bodies.
 */
using System;
using TouchScript.Gestures;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class IOHandleNode : MonoBehaviour
{
	public Collider[] objectsAtTheNode;

	public IOHandleNode()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerStay(object objectsAtTheNode)
	{
	}

	public virtual void Main()
	{
	}
}
