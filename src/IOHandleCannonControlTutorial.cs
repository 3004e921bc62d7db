/*
 * Holds cannon-control tutorial state and its darkScreen and message objects; Start finds TheGame
 * by tag and marks the tutorial as active and just started.
 */
using System;
using UnityEngine;

[Serializable]
public class IOHandleCannonControlTutorial : MonoBehaviour
{
	private GameObject theGame;

	public bool cannonControlTutorialActive;

	public bool justStarted;

	public GameObject darkScreen;

	public GameObject message;

	public float duration;

	public float amplitude;

	public IOHandleCannonControlTutorial()
	{
		duration = 1;
	}

	public virtual void Start()
	{
		theGame = GameObject.FindGameObjectWithTag("TheGame");
		cannonControlTutorialActive = true;
		justStarted = true;
	}
}
