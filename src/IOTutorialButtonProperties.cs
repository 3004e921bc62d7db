/*
 * Finds the object tagged TheGame in Start and holds a child1 reference.
 */
using UnityEngine;

[System.Serializable]
public class IOTutorialButtonProperties : MonoBehaviour
{
	GameObject theGame;
	public	GameObject	child1;//IOLevelButtons
	
	void  Start (){theGame=GameObject.FindGameObjectWithTag("TheGame");}


	void  Main (){}
}
