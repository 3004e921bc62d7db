/*
 * Keeps a UnityScript Array of level names, filled in Start with two scene names; Update and Main
 * are empty.
 */
using System;
using TouchScript.Gestures;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class IOHandleLevels : MonoBehaviour
{
	public Array level;

	public IOHandleLevels()
	{
		level = new Array();
	}

	public virtual void Start()
	{
		level.Push("Machine1 - ver3");
		level.Push("Machine2 - ver2");
		// The array starts empty in the constructor, so this length matches the two pushed
		// entries.
		level.length = 2;
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
