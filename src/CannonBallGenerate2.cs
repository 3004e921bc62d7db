/*
 * Each frame, once this object's height is below 5, puts it back at the cannonball's starting
 * position and rotation and stops the cannonball's Rigidbody.
 */
using UnityEngine;

[System.Serializable]
public class CannonBallGenerate2 : MonoBehaviour
{
    public GameObject cannonball;
    public Vector3 initialPos;
    public Quaternion initialRot;
    public int framesSinceLastGeneration;
    public int isTimeForNewGeneration;

    public void Start()
    {
        initialPos = cannonball.transform.position;
        initialRot = cannonball.transform.rotation;

    }

    public void Update()
    {
	    // The height test and the reset act on this object's transform, while the saved pose and
	    // the stopped Rigidbody belong to cannonball. They are the same body only when the script
	    // sits on the cannonball.
	    if (!(transform.position.y >= 5)){
            transform.position = initialPos;
	        transform.rotation = initialRot;

            // Zeroing both velocities stops the ball from carrying its fall into the restarted
            // shot.
            cannonball.GetComponent<Rigidbody>().velocity = Vector3.zero;
            cannonball.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

      }
    }
}
