/*
 * Keeps two Rigidbodies, a rotation and a private fixed joint. Start is empty, so no joint is made
 * here.
 */
using UnityEngine;

[System.Serializable]
public class IOAttachJointIfVisibleWithRotation : MonoBehaviour
{
	public Rigidbody conditionObject1;
	public Rigidbody conditionObject2;
	public Quaternion additionalRotation;
	private FixedJoint fixedJoint1;

	public void Start () {

	}
}
