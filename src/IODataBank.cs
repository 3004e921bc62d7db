using UnityEngine;

/// <summary>
/// The game's store that lives across scene loads: the level to load, the saved progress and
/// character, and the falls counted so far. It lives on the object tagged DataBank.
/// </summary>
[System.Serializable]
public class IODataBank : MonoBehaviour
{
	public int currentLevel;
	public int currentLastUnlockedLevel;
	public int currentCharacter;
	public int numberOfFalls;
	
	/// <summary>
	/// Reads what IOSaveGameManager saved; 0 when nothing is saved.
	/// </summary>
	void  Awake ()
	{
		DontDestroyOnLoad(gameObject);
		currentLastUnlockedLevel=PlayerPrefs.GetInt("Last Unlocked Level");
		currentCharacter=PlayerPrefs.GetInt("Character");
	}
}
