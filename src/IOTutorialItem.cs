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

	/// <summary>
	/// The item's renderers are on exactly while it is active.
	/// </summary>
	void  Update ()
	{
		foreach (Renderer itemRenderer in GetComponentsInChildren<Renderer>())
			itemRenderer.enabled=active;
	}


	void  Main (){}
}
