/*
 * Exposes a master object reference and an initial Transform field; Start does no work.
 */
using UnityEngine;

[System.Serializable]

public class IORotationTransferNegativeIfVisibleOnX:MonoBehaviour
{
	public GameObject masterObject;
	private Transform initialTransform;
	
	public IORotationTransferNegativeIfVisibleOnX ()
	{
	}
	
	public virtual void Start ()
	{
	}
}
