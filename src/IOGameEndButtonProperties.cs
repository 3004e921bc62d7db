/*
 * Finds the TheGame and DataBank objects by tag in Start and keeps them privately, alongside an
 * inspector-assigned child1 object.
 */
using System;
using UnityEngine;

[Serializable]
public class IOGameEndButtonProperties : MonoBehaviour
{
	private GameObject theGame;

	public GameObject child1;

	private GameObject dataBank;

	public IOGameEndButtonProperties()
	{
	}

	public virtual void Start()
	{
		theGame = GameObject.FindGameObjectWithTag("TheGame");
		dataBank = GameObject.FindGameObjectWithTag("DataBank");
	}
}
