/*
 * Finds the object tagged TheGame in Start and holds child1 and uSureMenu references.
 */
using UnityEngine;

[System.Serializable]
public class IOTitleLevelButtonProperties : MonoBehaviour
{
	GameObject theGame;
	public	GameObject	child1;//IOLevelButtons
	public GameObject uSureMenu;//IOImage
	
	
	void  Start (){theGame=GameObject.FindGameObjectWithTag("TheGame");}


	void  Main (){}
}
