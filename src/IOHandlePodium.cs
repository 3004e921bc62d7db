/*
 * Sets leftThePodium when a character is already chosen at Start, or when any collider leaves this
 * trigger.
 */
using System;
using TouchScript.Gestures;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class IOHandlePodium : MonoBehaviour
{
	public bool leftThePodium;

	private GameObject theGame;

	public IOHandlePodium()
	{
	}

	public virtual void Start()
	{
		theGame = GameObject.FindGameObjectWithTag("TheGame");
		// A character value other than 0 counts as already having left.
		if (((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).character != 0)
		{
			leftThePodium = true;
		}
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerExit()
	{
		// No tag is checked, and the flag is never reset to false here.
		leftThePodium = true;
	}

	public virtual void Main()
	{
	}
}
