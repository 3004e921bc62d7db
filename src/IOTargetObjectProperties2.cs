/*
 * Carries pick, snap, disabled and active state for a target object, plus an integer IOID. Update
 * does nothing.
 */
using UnityEngine;

[System.Serializable]
public class IOTargetObjectProperties2 : MonoBehaviour
{
	public bool targetObjectWasPicked=false;
	public int whetherMovableObjectSnappedIntoTargetPos=0;
	public bool movableObjectSnappedIntoTargetPos=false;
	public bool objectDisabled=false;
	private int targetObjectLayer;
	private GameObject[] movableObjects;
	private Transform initialPos;
	/// <summary>
	/// This is the only flag that starts true.
	/// </summary>
	public bool isActive=true;
	public int IOID;  //	20130306a
	
	void  Update ()
	{
	}


	void  Main (){}
}
