using UnityEngine;

/// <summary>
/// Side-on control: walks the character along x with the Horizontal axis through its CharacterMotor.
/// </summary>
[System.Serializable]
public class IO2DPlatformController : MonoBehaviour
{
	private CharacterMotor motor;
	
	void  Awake ()
	{
		motor=(CharacterMotor)GetComponent(typeof(CharacterMotor));
	}
	
	void  Update ()
	{
		motor.inputMoveDirection=new Vector3(Input.GetAxis("Horizontal"),0,0);
	}
}
