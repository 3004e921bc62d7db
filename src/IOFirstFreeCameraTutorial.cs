/*
 * Holds free-camera tutorial state: references to the male, female and wide-angle view buttons,
 * timing values, and two flags that Start clears after finding TheGame by tag.
 */
using System;
using UnityEngine;

[Serializable]
public class IOFirstFreeCameraTutorial : MonoBehaviour
{
	private GameObject theGame;

	public bool firstTimeCharacterButtonPressed;

	public bool freeCameraTutorialActive;

	public GameObject maleButton;

	public GameObject femaleButton;

	public GameObject wideAngleViewButton;

	public GameObject backToWideAngleViewButton;

	public float duration;

	public float amplitude;

	public IOFirstFreeCameraTutorial()
	{
		// Duration defaults to one, while amplitude stays zero unless it is set in the inspector.
		duration = 1;
	}

	public virtual void Start()
	{
		theGame = GameObject.FindGameObjectWithTag("TheGame");
		firstTimeCharacterButtonPressed = false;
		freeCameraTutorialActive = false;
	}
}
