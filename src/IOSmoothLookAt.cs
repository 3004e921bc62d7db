using UnityEngine;

[System.Serializable]
[AddComponentMenu("Camera-Control/Smooth Look At")]
public class IOSmoothLookAt : MonoBehaviour
{	
	public Transform target;
	public float damping = 6f;
	public bool smoothLookAtEnabled=false;

	public virtual void  LateUpdate ()
	{
	//	Corrects for x position of target to look at the middle of velbord in XY at all times
		if (target)  
		{
			var tempX=target.position.x;  //	Temporarily store
			Vector3 tempPosition=target.position;
			// With x equal to the camera's, the look direction lies in the world YZ plane.
			tempPosition.x=transform.position.x;
			target.position=tempPosition;  //	The look at target is always in the middle
			var rotation = Quaternion.LookRotation(target.position - transform.position);
			// At 60 fps and damping 6, each frame closes 10% of the remaining angle.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
			// x is restored, so the target ends the frame where it started.
			tempPosition=target.position;
			tempPosition.x=tempX;
			target.position=tempPosition;  //	Return to normal
		}
	}

	public virtual void  Start ()
	{
		if(GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
	}


	void  Main (){}
}
