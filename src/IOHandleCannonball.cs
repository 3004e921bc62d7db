/*
 * Each frame, turns off collisions between this object's layer and layer 20 for every object on
 * those two layers.
 */
using System;
using UnityEngine;

[Serializable]
public class IOHandleCannonball : MonoBehaviour
{
	public IOHandleCannonball()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		Physics.IgnoreLayerCollision(gameObject.layer, 20, true);
	}
}
