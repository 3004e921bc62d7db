/*
 * Each frame, disables the TouchManagerSpriteRenderer component while the engine shows camera
 * arrows, level-end buttons or in-game menu buttons, and re-enables it otherwise.
 */
using UnityEngine;

[System.Serializable]
public class IOScreenJoystickProperties : MonoBehaviour
{
	GameObject theGame;
	
	void  Start (){theGame=GameObject.FindGameObjectWithTag("TheGame");}
	
	void  Update ()
	{
		// The engine component is fetched up to three times, since || stops at the first true
		// flag.
		if (((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).cameraArrowsAreVisible || ((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).levelEndButtonsAreVisible || ((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).inGameMenuButtonsAreVisible)
		{
			((MonoBehaviour)GetComponent("TouchManagerSpriteRenderer")).enabled=false;  //TouchManager.cs
		}
		else
		{
			((MonoBehaviour)GetComponent("TouchManagerSpriteRenderer")).enabled=true;
		}
	}


	void  Main (){}
}
