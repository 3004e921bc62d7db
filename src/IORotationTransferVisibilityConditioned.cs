using UnityEngine;

//	This script is attached to a master object to which childObject need be attached and moved along. IOConditionedRotation is the script we need attached to the attachee and it checks to see if deltaT is greater than a threshold, and if not, it sends a signal (IOconditionMet) to the master object. It returns to false when a button is let go.
//	For the boulder, the attachee also needs the script-- IOConditionedRotationRigidbody.js where signal is sent (IOconditionMet) when the Rigidbody sleeping state changes.
//	Attachee can be a roller or a gears...basically anything with the script IOConditionedRotatation or IOConditionedRotationSleep (if latter, add a sphere collider to it. Or a boulder with script IOConditionedRotationRigidbody.js.
[System.Serializable]
public class IORotationTransferVisibilityConditioned : MonoBehaviour
{
	public GameObject masterObject;  //	So far used as follows: For a jumper to move a shrinking loki ball, the attachee with the IOConditionedRotation script should have IOconditionMet=false at Start. Switch it to TRUE on the PrefabBall, so it transfers motion instantaneously and does the job. Obviously remains false on non-pulled rollers and gears.
	/// <summary>
	/// Both object references are set in the Inspector; nothing here looks them up.
	/// </summary>
	public GameObject conditionObject;//IOrotatitonconditionedTransfer

	public bool negativeLogic;  //	Hides the condition for debugging.
	/// <summary>
	/// negativeTransfer is a separate flag from negativeLogic, and the two are not tied together in
	/// this class.
	/// </summary>
	public bool negativeTransfer;


	void  Start ()
	{
	}

	void  Main (){}
}
