using UnityEngine;

[System.Serializable]
public class IORotationTransferNegative : MonoBehaviour
{
//	Transfers rotation to another object, one with an opposite orientation. This function is used for pulleys.
	public GameObject masterObject;
	
	void  Start (){}
	
	void  Update ()
	{
		// Only Z is mirrored; X and Y keep this body's own spin.
		float tempFloat=-masterObject.GetComponent<Rigidbody>().angularVelocity.z;
		// angularVelocity returns a struct copy, so z is set on a local and written back.
		Vector3 tempVelocity=gameObject.GetComponent<Rigidbody>().angularVelocity;
		tempVelocity.z=tempFloat;
		gameObject.GetComponent<Rigidbody>().angularVelocity=tempVelocity;
	}


	void  Main (){}
}
