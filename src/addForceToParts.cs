/*
 * While any collider stays in this trigger, adds force to the projectile's Rigidbody each physics
 * step, whichever collider it is.
 */
using UnityEngine;

[System.Serializable]

public class AddForceToParts:MonoBehaviour
{
	public Collider collider;
	public Vector3 force;
	public GameObject projectile;
	
	public AddForceToParts ()
	{
	}
	
	public virtual void Update ()
	{
	}
	
	public virtual void OnTriggerStay (Collider other)
	{
		projectile.GetComponent<Rigidbody>().AddForce (force);
	}
}
