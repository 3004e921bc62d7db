/*
 * Every frame, pauses or resumes this object's AudioSource to follow the pauseMode flag on
 * IOMainGameEngine3.
 */
using System;
using TouchScript.Gestures;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class IOHandleSoundDuringPause : MonoBehaviour
{
	private GameObject theGame;

	public IOHandleSoundDuringPause()
	{
	}

	public virtual void Start()
	{
		theGame = GameObject.FindGameObjectWithTag("TheGame");
	}

	public virtual void Update()
	{
		// The check runs every frame, so audio resumes on the first frame after pauseMode turns
		// false.
		if (((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).pauseMode)
		{
			((AudioSource)GetComponent(typeof(AudioSource))).Pause();
		}
		else
		{
			((AudioSource)GetComponent(typeof(AudioSource))).UnPause();
		}
	}

	public virtual void Main()
	{
	}
}
