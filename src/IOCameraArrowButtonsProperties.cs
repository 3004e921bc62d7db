/*
 * Finds the object tagged TheGame at Start and holds two child references. Nothing else acts on
 * them here.
 */
using UnityEngine;

[System.Serializable]
public class IOCameraArrowButtonsProperties : MonoBehaviour
{
	private GameObject theGame;
	public GameObject child1;
	public GameObject child2;
	
	public void Start () {
		theGame = GameObject.FindGameObjectWithTag("TheGame");
	}
}
