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
}
