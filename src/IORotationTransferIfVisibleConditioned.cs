/*
 * Holds a master object, a condition object and X/Y/Z axis flags, with Z set by default. Start
 * resets the flags to Z alone on four listed layers.
 */
using UnityEngine;

[System.Serializable]
public class IORotationTransferIfVisibleConditioned : MonoBehaviour
{
	public GameObject masterObject;
	public GameObject conditionObject;  //	IOConditioned
	public bool negativeLogic;
	public bool X=false;
	public bool Y=false;
	public bool Z=true;

	void  Start ()
	{
	//	For pulleys and gears
		if (gameObject.layer==12 || gameObject.layer==13 || gameObject.layer==16 || gameObject.layer==17)
		{
			// This overrides any X or Y choice made on the component.
			X=false;
			Y=false;
			Z=true;
		}
	}


	void  Main (){}
}
