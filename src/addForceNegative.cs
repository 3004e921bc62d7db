/*
 * When any collider enters this trigger, gives the projectile's Rigidbody one push of 1500 along
 * world X.
 */
using UnityEngine;

[System.Serializable]

public class AddForceNegative:MonoBehaviour
{
	public GameObject projectile;
	
	public AddForceNegative ()
	{
	}
	
	public virtual void Update ()
	{
	}
	
	public virtual void OnTriggerEnter (Collider other)
	{
		projectile.GetComponent<Rigidbody>().AddForce (1500, 0, 0);
	}
}
