/*
 * Defines a component whose Start, Update and Main bodies are all empty, so it has no effect at
 * run time.
 */
using System;
using TouchScript.Gestures;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class IOHandleSoundForCannon : MonoBehaviour
{
	public IOHandleSoundForCannon()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
