/*
 * Records the world position at Start and writes it back every frame, pinning the object in place.
 */
using UnityEngine;

[System.Serializable]

public class LockPosition:MonoBehaviour
{
	private Vector3 defaultPosition;
	
	public LockPosition ()
	{
	}
	
	public virtual void Start ()
	{
		defaultPosition = transform.position;
	}
	
	public virtual void Update ()
	{
		transform.position = defaultPosition;
	}
}
