/*
 * On Start, loads the level named by currentLevel in the IODataBank on the object tagged DataBank.
 */
using UnityEngine;

[System.Serializable]
public class IOTransitionLevel : MonoBehaviour
{
	GameObject dataBank;
	
	void  Start ()
	{
        dataBank=GameObject.FindGameObjectWithTag("DataBank");
        Application.LoadLevel(((IODataBank)dataBank.GetComponent(typeof(IODataBank))).currentLevel);
	}
	
	void  Update (){}


	void  Main (){}
}
