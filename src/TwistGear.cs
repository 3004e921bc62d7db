/*
 * Each physics step torques the pair's Rigidbody about the pair's local Y by three times this
 * Rigidbody's world-space Z angular velocity.
 */
using UnityEngine;

[System.Serializable]

public class TwistGear:MonoBehaviour
{
	public Transform pair;
	public float offset;
	private float pairAngularVelocity;
	private float gearAngularVelocity;
	
	public TwistGear ()
	{
	}
    public virtual void FixedUpdate ()
    {
        this.pairAngularVelocity  =  pair.GetComponent<Rigidbody>().angularVelocity.y;
		this.gearAngularVelocity  =  GetComponent<Rigidbody>().angularVelocity.z;
	
		pair.GetComponent<Rigidbody>().AddTorque ( pair.TransformDirection ( 0 , (gearAngularVelocity * 3f), 0) );
	}
}
