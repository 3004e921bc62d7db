using UnityEngine;

[System.Serializable]
 public class IORotationTransfer2 : MonoBehaviour
{
	public Transform masterTransform;
	public Quaternion additionalRotation;
	
	public IORotationTransfer2 ()
	{
	}

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		// The offset is applied in the master's local frame because it comes after the master's
		// rotation in the product. An all-zero default quaternion is not a valid rotation.
		transform.rotation = masterTransform.rotation * additionalRotation;
	}

	public virtual void Main ()
	{
	}
}
