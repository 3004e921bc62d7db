/*
 * Finds the object tagged TheGame in Start and holds child1 and tutorialSkipButton references.
 */
using UnityEngine;

[System.Serializable]
public class IOSettingsButtonProperties : MonoBehaviour
{
	GameObject theGame;
	public	GameObject	child1;//IOLevelButtons
	public GameObject tutorialSkipButton;//IOMainGameSkipButtons
	
	void  Start (){theGame=GameObject.FindGameObjectWithTag("TheGame");}


	void  Main (){}
}
