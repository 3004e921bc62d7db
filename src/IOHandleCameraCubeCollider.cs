/*
 * Finds the TheGame object by tag in Start and keeps it in a private field.
 */
using System;
using UnityEngine;

[Serializable]
public class IOHandleCameraCubeCollider : MonoBehaviour
{
	private GameObject theGame;

	public IOHandleCameraCubeCollider()
	{
	}

	public virtual void Start()
	{
		theGame = GameObject.FindGameObjectWithTag("TheGame");
	}
}
