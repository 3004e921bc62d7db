/*
 * Each frame copies the master transform's world rotation straight onto this object.
 */
using UnityEngine;

[System.Serializable]
public class IORotationTransferNoRigidbody : MonoBehaviour
{
	public Transform masterObjectTransform;

	void  Start (){}
	
	void  Update ()
	{
		transform.rotation=masterObjectTransform.rotation;
	}


	void  Main (){}
}
