using UnityEngine;

//	For the target object is oriented at A point. B points fly in.
[System.Serializable]
public class IOTargetObjectProperties : MonoBehaviour
{
	public bool targetWasPicked=false;

	void  Start (){}

	void  Update (){}

	public virtual void  OnMouseDown ()
	{
		targetWasPicked=true;
	}
	
	/// <summary>
	/// Picked only while the press is held on this object's collider.
	/// </summary>
	public virtual void  OnMouseUp ()
	{
		targetWasPicked=false;
	}


	void  Main (){}
}
