/*
 * Applies the fixed torque vector to its Rigidbody every physics step, using the chosen ForceMode.
 */
using UnityEngine;

[System.Serializable]

public class RigidBodyRotate:MonoBehaviour
{
	public Vector3 torque;
	public ForceMode mode;
	
	public RigidBodyRotate ()
	{
	}
	
	public virtual void Start ()
	{
	}
	
	public virtual void FixedUpdate ()
	{
		GetComponent<Rigidbody>().AddTorque (torque, mode);
	}
}
