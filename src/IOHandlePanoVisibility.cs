/*
 * In Start, looks up the object tagged TheGame and stores it next to an Inspector array of
 * children; no other method here reads either one.
 */
using System;
using TouchScript.Gestures;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class IOHandlePanoVisibility : MonoBehaviour
{
	private GameObject theGame;

	public GameObject[] allTheChildren;

	public IOHandlePanoVisibility()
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
