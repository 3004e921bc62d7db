/*
 * Holds a bounce AudioClip from the Inspector; its Update and Main bodies are empty.
 */
using System;
using TouchScript.Gestures;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class IOHandleSoundForCannonball : MonoBehaviour
{
	public AudioClip bounce;

	public IOHandleSoundForCannonball()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
