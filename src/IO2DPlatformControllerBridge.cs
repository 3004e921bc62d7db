using UnityEngine;

/// <summary>
/// Hands the Horizontal axis (on-screen joystick or arrow keys) to the character animation as axisX.
/// </summary>
[System.Serializable]
public class IO2DPlatformControllerBridge : MonoBehaviour
{
	public float axisX;
	
	void  Update ()
	{
		axisX=Input.GetAxis("Horizontal");
	}
}
