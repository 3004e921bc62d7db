using UnityEngine;

[System.Serializable]
public class IOTutorialItem : MonoBehaviour
{
	public int tutorial;
	public int page;
	/// <summary>
	/// Starts inactive; tutorial and page are set per item.
	/// </summary>
	public bool active=false;
	
	void  Start (){}


	void  Main (){}
}
