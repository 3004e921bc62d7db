/*
 * Once the game engine reports gameEnded, enables this object's AudioSource and plays the theme
 * clip. It starts the clip again whenever it is not playing, so the theme repeats for as long as
 * gameEnded stays true.
 */
using System;
using UnityEngine;

[Serializable]
public class IOGameEndMusic : MonoBehaviour
{
	public GameObject theGame;

	public AudioClip theme;

	public IOGameEndMusic()
	{
	}

	public virtual void Awake()
	{
		theGame = GameObject.FindGameObjectWithTag("TheGame");
	}

	public virtual void Update()
	{
		if (((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).gameEnded && !((AudioSource)GetComponent(typeof(AudioSource))).isPlaying)
		{
			((Behaviour)GetComponent(typeof(AudioSource))).enabled = true;
			((AudioSource)GetComponent(typeof(AudioSource))).clip = theme;
			((AudioSource)GetComponent(typeof(AudioSource))).Play();
		}
	}
}
