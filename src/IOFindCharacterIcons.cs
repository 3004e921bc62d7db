/*
 * Looks up the main camera, the player and the TheGame object by tag in Awake and keeps them in
 * private fields, alongside the inspector-set active, amplitude and duration values.
 */
using System;
using UnityEngine;

[Serializable]
public class IOFindCharacterIcons : MonoBehaviour
{
	public bool active;

	public float amplitude;

	public float duration;

	private GameObject mainCamera;

	private GameObject mainCharacter;

	private GameObject theGame;

	public IOFindCharacterIcons()
	{
	}

	public virtual void Awake()
	{
		// FindGameObjectWithTag returns null when no active object carries the tag, so any of
		// these fields can stay null.
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		mainCharacter = GameObject.FindGameObjectWithTag("Player");
		theGame = GameObject.FindGameObjectWithTag("TheGame");
	}
}
