/*
 * Cross-fades to the idle clip by name every frame, which keeps the Animation component on that
 * clip.
 */
using UnityEngine;

[System.Serializable]
public class IOBackgroundCharacterLevel10 : MonoBehaviour
{
	
	public AnimationClip idleAnimation;
	
	public void Start () {
	}
	
	public void Update () {
			((Animation)GetComponent(typeof(Animation))).CrossFade(idleAnimation.name);

	}
}
