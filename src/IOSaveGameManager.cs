/*
 * Writes the engine's last unlocked level and character to PlayerPrefs when the application quits,
 * or on the first Update after saveTriggered is set.
 */
using UnityEngine;

[System.Serializable]
public class IOSaveGameManager : MonoBehaviour
{
	public bool saveTriggered=false;
	public GameObject theGame;
	public int currentUnlockedLevel;
	public int currentCharacter;
	
	/// <summary>
	/// write reads through theGame, so without an object tagged TheGame every save throws.
	/// </summary>
	void  Start (){theGame=GameObject.FindGameObjectWithTag("TheGame");}
	
	void  Update ()
	{
		if (saveTriggered)
		{
			write();
			// Clearing the flag after writing makes each trigger produce one save.
			saveTriggered=false;
		}
	}
	
	void  OnApplicationQuit ()
	{
	//	Saves at QuitGame too.
		write();
		saveTriggered=false;
	}
	
	public virtual void  write ()
	{
		PlayerPrefs.SetInt("Last Unlocked Level",((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).lastUnlockedLevel);
		PlayerPrefs.SetInt("Character",((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).character);
		// Save flushes both keys to disk right away.
		PlayerPrefs.Save();
	}

	void  Main (){}
}
