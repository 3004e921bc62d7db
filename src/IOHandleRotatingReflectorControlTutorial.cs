/*
 * Start finds the object tagged TheGame and every object tagged TargetObject, and clears both
 * tutorial flags. The screen, message, icon and drag objects and the timing values are set in the
 * Inspector.
 */
using System;
using TouchScript.Gestures;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class IOHandleRotatingReflectorControlTutorial : MonoBehaviour
{
	private GameObject theGame;

	public bool rotatingReflectorControlTutorialActive;

	public GameObject darkScreen;

	public GameObject message;

	public GameObject icon;

	public GameObject drag;

	public float duration;

	public float amplitude;

	private GameObject[] targetObjects;

	public GameObject object1;

	public GameObject object2;

	public bool tutorialDone;

	public IOHandleRotatingReflectorControlTutorial()
	{
		// duration starts at 1; amplitude keeps the float default of 0 unless set in the
		// Inspector.
		duration = 1f;
	}

	public virtual void Start()
	{
		theGame = GameObject.FindGameObjectWithTag("TheGame");
		rotatingReflectorControlTutorialActive = false;
		// The array reflects only the tagged objects that exist when Start runs.
		targetObjects = GameObject.FindGameObjectsWithTag("TargetObject");
		tutorialDone = false;
	}

	public virtual void Main()
	{
	}
}
