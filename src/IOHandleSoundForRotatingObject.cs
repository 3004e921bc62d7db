/*
 * Holds a rotation AudioClip and, in Start, looks up the object tagged TheGame; no other method
 * reads either one.
 */
using System;
using TouchScript.Gestures;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class IOHandleSoundForRotatingObject : MonoBehaviour
{
	public AudioClip soundOfRotation;

	private GameObject theGame;

	public IOHandleSoundForRotatingObject()
	{
	}

	public virtual void Start()
	{
		theGame = GameObject.FindGameObjectWithTag("TheGame");
	}

	public virtual void Main()
	{
	}
}
