/*
 * Checks that the tram control's speed drives a waypoint mover and that the tram follows the mover
 * at a fixed shift. The control gives no speed while its Rigidbody is kinematic. With a velocity
 * of (-2, 0, 0), the mover's speed becomes about 2. The mover then travels through the waypoints,
 * first to (1, 5, 0) and then up toward (1, 8, 0).
 */
using UnityEngine;
using Xunit;

public class TramTests
{
	[Fact]
	public void TheControlsSpeedMovesTheTramBetweenWaypoints()
	{
		Scene.Reset();
		GameObject mover = Scene.Make("Mover", "Untagged", 0, 5, 0);
		IOWaypointMover waypointMover = mover.AddComponent<IOWaypointMover>();
		waypointMover.waypoints = new[] { Scene.Make("Waypoint 1", "Untagged", 1, 5, 0).transform, Scene.Make("Waypoint 2", "Untagged", 1, 8, 0).transform };
		GameObject control = Scene.Make("Control");
		control.AddComponent<Rigidbody>().isKinematic = true;
		IOSpeedControlForTram speedControl = control.AddComponent<IOSpeedControlForTram>();
		speedControl.mover = mover;
		speedControl.wayPoints = new Component[0];
		GameObject tram = Scene.Make("Tram");
		IOHandleTram handleTram = tram.AddComponent<IOHandleTram>();
		handleTram.mover = mover;
		handleTram.shift = new Vector3(0, -1, 0);
		Scene.Run(20);
		Assert.Equal(0, waypointMover.movementSpeed);
		Assert.Equal(new Vector3(0, 5, 0).ToString(), mover.transform.position.ToString());

		control.GetComponent<Rigidbody>().isKinematic = false;
		control.GetComponent<Rigidbody>().velocity = new Vector3(-2, 0, 0);
		Scene.Run(26);
		Assert.InRange(waypointMover.movementSpeed, 1.99f, 2.01f);
		Assert.Equal(new Vector3(1, 5, 0).ToString(), mover.transform.position.ToString());
		Scene.Run(25);
		Assert.InRange(mover.transform.position.y, 5.9f, 6.1f);
		Assert.Equal(1, mover.transform.position.x);
		Vector3 shifted = mover.transform.position + handleTram.shift;
		// The tram sits at the shifted height or up to 0.05 below it while the mover keeps rising.
		Assert.InRange(tram.transform.position.y, shifted.y - 0.05f, shifted.y);
		Scene.NoExceptions();
	}
}
