/*
 * Every frame, tells the physics engine to skip collisions between the layers of the two assigned
 * objects.
 */
using System;
using TouchScript.Gestures;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class IOHandlePathBlocker : MonoBehaviour
{
	public GameObject object1;

	public GameObject object2;

	public IOHandlePathBlocker()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// This setting covers every object on those two layers, not only object1 and object2, and
		// it stays in force after this component stops.
		Physics.IgnoreLayerCollision(object1.layer, object2.layer, true);
	}

	public virtual void Main()
	{
	}
}
