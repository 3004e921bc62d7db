/*
 * Holds a master object and four axis-mapping flags. Start stores this object's Transform in
 * initialTransform.
 */
using UnityEngine;

[System.Serializable]
public class IORotationTransferRightAngledGear : MonoBehaviour
{
	public GameObject masterObject;
	public bool XtoZ;
	public bool ZtoY;
	public bool ZtoX;
	public bool ZtoZ;
	private Transform initialTransform;
	
	void  Start (){initialTransform=transform;}
	

	void  Main (){}
}
