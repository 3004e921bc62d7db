/*
 * Every 201 frames, moves the cannonball back to where it stood at Start. Its velocity is left
 * untouched.
 */
using UnityEngine;

[System.Serializable]
public class CannonBallGenerate : MonoBehaviour
{
	public GameObject cannonball;
	public Vector3 initialPos;
	public int framesSinceLastGeneration;
	public int isTimeForNewGeneration;
	
	public void Start () {
		initialPos = cannonball.transform.position;
		isTimeForNewGeneration = 200;
	
	}
	
	public void Update () {
	
		// The counter is compared before the increment. The first reset comes when it reads 201;
		// after that it restarts from 1, so resets repeat every 201 frames.
		if (framesSinceLastGeneration > isTimeForNewGeneration){
			cannonball.transform.position = initialPos;
				framesSinceLastGeneration = 0;
	
		}
		
		framesSinceLastGeneration++;
	}
}
