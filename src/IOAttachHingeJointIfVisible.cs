/*
 * Holds two Rigidbody references and two private hinge joints. Start is empty, so nothing here
 * acts on them.
 */
using UnityEngine;

[System.Serializable]
public class IOAttachHingeJointIfVisible : MonoBehaviour
{
	public Rigidbody conditionObject1;
	public Rigidbody conditionObject2;
	private HingeJoint hingeJoint1;
	private HingeJoint hingeJoint2;
	
	public void Start () {

	}
}
