/*
 * An empty MonoBehaviour whose Start and Update run but do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class IOHandleButtonUp : MonoBehaviour
{
	public IOHandleButtonUp()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}
}
