/*
 * Mirrors the button's pressed flag into the game engine's fastForwardMode every frame, so
 * fast-forward stays on only while the button is held.
 */
using System;
using UnityEngine;

[Serializable]
public class IOFastForwardButtonProperties : MonoBehaviour
{
	private GameObject theGame;

	public IOFastForwardButtonProperties()
	{
	}

	public virtual void Start()
	{
		// Must be found before Update runs, because Update dereferences theGame on every frame.
		theGame = GameObject.FindGameObjectWithTag("TheGame");
	}

	public virtual void Update()
	{
		if (((IOHandleButton)GetComponent(typeof(IOHandleButton))).pressed)
		{
			((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).fastForwardMode = true;
		}
		else
		{
			((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).fastForwardMode = false;
		}
	}
}
