/*
 * Exposes inspector settings for a target, and at start caches the scene object tagged TheGame.
 */
using UnityEngine;

public class IOCharacterArrowLevel0 : MonoBehaviour {

	private GameObject theGame;
	public GameObject target;
	public Vector3 orientation;
	public Vector3 shift;
	public float amplitude;
	public float duration = 1;
	
	void Start () {

		theGame = GameObject.FindGameObjectWithTag("TheGame");

	}
	
}
