using UnityEngine;

[System.Serializable]
 public class IORotationTransfer2 : MonoBehaviour
{
	public Transform masterTransform;
	public Quaternion additionalRotation;
	
	public IORotationTransfer2 ()
	{
		additionalRotation = Quaternion.identity;
	}

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		// The offset is applied in the master's local frame because it comes after the master's
		// rotation in the product; it is no turn until the inspector sets one.
		transform.rotation = masterTransform.rotation * additionalRotation;
	}

	public virtual void Main ()
	{
	}
}
