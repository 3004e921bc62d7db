/*
 * Flies a Rigidbody with mouse look: the mouse axes accumulate yaw and pitch, and the movement
 * axes push the body along its own forward and right as a force.
 */
using UnityEngine;

[System.Serializable]

public class FlyDeko:MonoBehaviour
{
	public float lookSpeed;
	public float moveSpeed;
	public float rotationX;
	public float rotationY;

	public FlyDeko ()
	{
		lookSpeed = 15.0f;
		moveSpeed = 10.0f;
	}

	public virtual void Update ()
	{
		rotationX += Input.GetAxis ("Mouse X") * lookSpeed;
		rotationY += Input.GetAxis ("Mouse Y") * lookSpeed;
		// Clamping before the rotation is rebuilt keeps pitch between straight up and straight
		// down, so the view cannot flip over.
		rotationY = Mathf.Clamp (rotationY, -90, 90);
		transform.localRotation = Quaternion.AngleAxis (rotationX, Vector3.up);
		transform.localRotation = transform.localRotation * Quaternion.AngleAxis (rotationY, Vector3.left);
		Vector3 moveDirection = Vector3.zero;
		moveDirection += transform.forward * Input.GetAxis ("Vertical");
		moveDirection += transform.right * Input.GetAxis ("Horizontal");
		GetComponent<Rigidbody>().AddForce (moveDirection * moveSpeed);
	}
}
