/*
 * On releasing Fire1, pushes its Rigidbody along its local up with a force of 90000.
 */
using UnityEngine;

[System.Serializable]

public class Cannon:MonoBehaviour
{
	public Cannon ()
	{
	}
	
	public virtual void Update ()
	{
		if (Input.GetButtonUp ("Fire1")) {
			GetComponent<Rigidbody>().AddForce (transform.up * 90000);
		}
	}
}
