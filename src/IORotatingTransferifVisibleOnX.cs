/*
 * Stores a master object reference and caches its own Transform at Start; no per-frame behaviour
 * is defined.
 */
using UnityEngine;

[System.Serializable]

public class IORotatingTransferifVisibleOnX:MonoBehaviour
{
	public GameObject masterObject;
	private Transform initialTransform;
	
	public IORotatingTransferifVisibleOnX ()
	{
	}
	
	public virtual void Start ()
	{
		initialTransform = transform;
	}
}
