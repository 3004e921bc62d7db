/*
 * Exposes a public pressed flag, but its Start and Update methods are empty, so nothing here sets
 * it.
 */
using System;
using UnityEngine;

[Serializable]
public class IOHandleButtonTouch : MonoBehaviour
{
	public bool pressed;

	public IOHandleButtonTouch()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}
}
