/*
 * Stores a Rigidbody reference and private joint fields. Its empty Start does nothing with them.
 */
using UnityEngine;

[System.Serializable]
public class IOAttachJointIfVisible : MonoBehaviour
{
	public Rigidbody conditionObject;
	private FixedJoint fixedJoint;
	private Transform initialTransform;
	
	public void Start () {

	}
}
