/*
 * Looks up the object tagged TheGame once at start and holds an inspector-set child reference.
 */
using System;
using UnityEngine;

[Serializable]
public class IOTutorialSkipButtonProperties : MonoBehaviour
{
	public virtual void Start()
	{
		this.theGame = GameObject.FindGameObjectWithTag("TheGame");
	}
	
	private GameObject theGame;
	
	public GameObject child1;
}
