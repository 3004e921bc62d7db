/*
 * Finds the object tagged TheGame at Start. On each frame its IOMainGameEngine3 reports
 * characterMode, pins this object at joystickPosition.
 */
using UnityEngine;

[System.Serializable]
public class IOAdjustJoystickPosition : MonoBehaviour
{
	public Vector3 joystickPosition;
	public GameObject theGame;
	
	public void Start () {
		theGame = GameObject.FindGameObjectWithTag("TheGame");
	}
	
	public void Update () {
		// If theGame lacks IOMainGameEngine3, the cast yields null and reading characterMode
		// throws.
		if (((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).characterMode)
			transform.position = joystickPosition;

	}
}
