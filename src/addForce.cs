/*
 * While any collider stays in this trigger, pushes the projectile's Rigidbody by force each
 * physics step.
 */
using UnityEngine;

[System.Serializable]

public class AddForce:MonoBehaviour
{
	public GameObject projectile;
	public Vector3 force;
	
	public AddForce ()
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
