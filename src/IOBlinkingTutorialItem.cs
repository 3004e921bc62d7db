using UnityEngine;

[System.Serializable]
public class IOBlinkingTutorialItem : MonoBehaviour
{
	public int tutorial;
	public int page;
	public bool active;
	public float amplitude;
	public float duration;
	
	public void Start () {
	
	}
	
	// The item's renderers are on exactly while it is active.
	public void Update () {
		foreach (Renderer itemRenderer in GetComponentsInChildren<Renderer>())
			itemRenderer.enabled = active;
	}
}
