using System;
using UnityEngine;

/// <summary>
/// Moves its object toward the current waypoint at movementSpeed units a second and, on reaching it,
/// on to the next, back to the first after the last. IOSpeedControlForTram sets the speed.
/// </summary>
[Serializable]
public class IOWaypointMover : MonoBehaviour
{
	public Transform[] waypoints;

	public float movementSpeed;

	private int currentWaypoint;

	public virtual void Update()
	{
		Vector3 toWaypoint = waypoints[currentWaypoint].position - transform.position;
		float step = movementSpeed * Time.deltaTime;
		if (toWaypoint.magnitude <= step)
		{
			transform.position = waypoints[currentWaypoint].position;
			currentWaypoint = (currentWaypoint + 1) % waypoints.Length;
		}
		else
		{
			transform.position = transform.position + toWaypoint.normalized * step;
		}
	}
}
