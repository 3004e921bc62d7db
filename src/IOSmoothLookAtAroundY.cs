using UnityEngine;

[System.Serializable]
[AddComponentMenu("Camera-Control/Smooth Look At")]
public class IOSmoothLookAtAroundY : MonoBehaviour
{	
	public Transform target;
	public float damping = 6f;
	public bool smoothLookAtEnabled=false;

	void  Update ()
	{
	//	Smoothly from current rotation to desired rotation
		if (target)
		{
			// Height is left out, so the object turns around the vertical axis only.
			var direction = target.position - transform.position;
			direction.y = 0;
			var rotation = Quaternion.LookRotation(direction);
			// Slerp clamps its factor, so deltaTime*damping above 1 snaps straight to the target.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
		}
	}

	void  Start ()
	{
		// Frozen physics rotation keeps the Rigidbody from fighting the scripted turn.
		if(GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
	}


	void  Main (){}
}
