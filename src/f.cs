/*
 * On each physics step that a collider stays in this trigger, applies torque in the chosen
 * ForceMode to the Rigidbody on that collider's parent.
 */
using UnityEngine;

[System.Serializable]
public class f : MonoBehaviour
{
	public Vector3 torque;
	public ForceMode mode;
	
	public void Start () {
	
	}
	
	public void Update () {
	
	}
	
	public void OnTriggerStay (Collider other) {
		// Needs a parent object with a Rigidbody. A root collider, or a parent without a
		// Rigidbody, throws.
		other.transform.parent.gameObject.GetComponent<Rigidbody>().AddTorque(torque,mode);
	
	}
}
