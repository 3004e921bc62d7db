using UnityEngine;

//	This script attaches to the control object, and X speed on it is used to determine speed of movement between waypoints.
[System.Serializable]
public class IOSpeedControlForTram : MonoBehaviour
{
	public GameObject mover;
	public float speed;
	public float lastPosition;
	public	GameObject 	pacer;//IOArrowPointsAtTarget2
	public Component[] wayPoints;
	public Component[] wayPointsStart;
	public bool isTimeToSwap;  //	Swaps WayPointsForward and WayPointsBackward
	public Vector3	angVel;


	void  Start ()
	{
	//	Copies the array rather than copying the address.
		int ii=0;
		// A new array of the same elements, so later reordering of wayPoints leaves it intact.
		wayPointsStart=new Component[wayPoints.Length];
		foreach (Component c in wayPoints)  
		{
		    wayPointsStart[ii] = c;
		    ii=ii+1;
		}
	}
	
	public virtual void  Update ()
	{
		// Unsigned x speed: 0.1 units in a 0.02 s frame gives 5.
		speed=Mathf.Abs(lastPosition-transform.position.x)/Time.deltaTime;
		// On the first frame lastPosition holds its Inspector value, so speed can spike.
		lastPosition=transform.position.x;  //	Sets lastPosition to current postion, which will then become the past on the next Update loop.	Duh.

		((IOWaypointMover)mover.GetComponent(typeof(IOWaypointMover))).movementSpeed=speed;
	}


	void  Main (){}
}
