/*
 * Keeps a master object reference, and Start stores this object's Transform in initialTransform.
 */
using UnityEngine;

[System.Serializable]
public class IORotationTransferPulleyWRightAngledGear : MonoBehaviour
{
	public GameObject masterObject;
	private Transform initialTransform;
	
	void  Start (){initialTransform=transform;}
	

	void  Main (){}
}
