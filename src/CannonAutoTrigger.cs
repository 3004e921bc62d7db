/*
 * Pushes any Rigidbody entering this trigger along direction times force and plays the launch clip
 * once. Update rebuilds direction each frame.
 */
using UnityEngine;

[System.Serializable]
public class CannonAutoTrigger : MonoBehaviour
{
	public GameObject cannon;
	public Vector3 direction;
	public int force;
	public AudioClip launch;
	
	public void Update () {
	
		// Any base raised to power 0 gives 1, so direction is (1,0,0) whatever the cannon's x
		// angle.
		direction = new Vector3(Mathf.Pow(360 - cannon.transform.eulerAngles.x, 0) , 0, 0);
	
	}
	
	public void OnTriggerEnter(Collider other){
		// Objects without a Rigidbody get no force and no sound. The AudioSource must sit on this
		// object.
		if (other.transform.gameObject.GetComponent<Rigidbody>()){
			other.transform.gameObject.GetComponent<Rigidbody>().AddForce(direction*force);
			((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(launch); 
		}
	}
}
