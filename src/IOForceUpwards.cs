/*
 * Launches a copy of the cannonball prefab from this object's current position every
 * isTimeForNewGeneration seconds, pushes it upward with forceMultiplier, and destroys it after
 * lifeOfTheMarble seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class IOForceUpwards : MonoBehaviour
{
	public GameObject cannonball;

	public Vector3 initialPos;

	public float isTimeForNewGeneration;

	public float passedTime;

	public int lifeOfTheMarble;

	public GameObject projectile;

	public int forceMultiplier;

	public IOForceUpwards()
	{
		isTimeForNewGeneration = 10;
		lifeOfTheMarble = 20;
		forceMultiplier = 1000;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		initialPos = transform.position;
		// passedTime starts at zero, so with the defaults the first launch comes after about 10
		// seconds; the reset happens before deltaTime is added, which starts the next interval.
		if (passedTime >= isTimeForNewGeneration)
		{
			projectile = (GameObject)Instantiate(cannonball, initialPos, Quaternion.identity);
			((Rigidbody)projectile.GetComponent(typeof(Rigidbody))).AddForce(Vector3.up * forceMultiplier);
			Destroy(projectile, lifeOfTheMarble);
			passedTime = 0;
		}
		passedTime += Time.deltaTime;
	}
}
