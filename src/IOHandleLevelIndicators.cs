/*
 * Holds an Inspector-assigned array of level indicator objects; its Update and Main bodies are
 * empty.
 */
using System;
using TouchScript.Gestures;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class IOHandleLevelIndicators : MonoBehaviour
{
	public GameObject[] allLevelIndicators;

	public IOHandleLevelIndicators()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
