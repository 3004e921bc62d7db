/*
 * Checks mechanisms that respond to the player or to mouse presses. The cases cover a gate and
 * platforms reacting to a player passing their triggers, a reflector that turns only while held, a
 * path blocker, and wheels, pallets, waypoints and locks driven by other bodies, plus drag
 * helpers. Each test builds its scene with the helpers below, steps it with Scene.Run and checks
 * positions, angles, spins and flags against the numbers its setup implies.
 */
using UnityEngine;
using Xunit;

public class MechanismTests
{
	/// <summary>
	/// Every component added this way gets a BoxCollider on the same object first.
	/// </summary>
	static T Add<T>(GameObject go) where T : Component, new() { go.AddComponent<BoxCollider>(); return go.AddComponent<T>(); }

	static Rigidbody Body(GameObject go, Vector3 velocity, Vector3 spin)
	{
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.velocity = velocity;
		body.angularVelocity = spin;
		return body;
	}

	// Euler angle in -180..180
	static float Deg(float a) { return a > 180 ? a - 360 : a; }

	static void Near(Vector3 expected, GameObject go, float tolerance = 0.01f)
	{
		// Fails with the object's name and position when it is farther than tolerance from
		// expected.
		Assert.True((expected - go.transform.position).magnitude <= tolerance, go.name + " at " + go.transform.position);
	}

	[Fact]
	public void GateAndPlatformsAnswerThePlayerPassingThroughTheirTriggers()
	{
		Scene.Reset();
		GameObject player = Scene.Make("Player", "Player", -3);
		player.AddComponent<CharacterController>();
		// The player starts at x -3 moving right at 5 units a second.
		Body(player, new Vector3(5, 0, 0), Vector3.zero);
		GameObject gate = Scene.Make("Gate");
		Add<IOHandleRotatingGate>(gate).GetComponent<Collider>().isTrigger = true;
		IORotatingGate spin = gate.AddComponent<IORotatingGate>();
		Rigidbody gateBody = Body(gate, Vector3.zero, new Vector3(0, 0, 1));
		Rigidbody[] platforms = new Rigidbody[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject platform = Scene.Make("Platform", "Untagged", 6 + 6 * i);
			IOHandleRotatingPlatformAroundX turn = Add<IOHandleRotatingPlatformAroundX>(platform);
			platform.GetComponent<Collider>().isTrigger = true;
			turn.masterObjectForRotation = Scene.Make("Master");
			Body(turn.masterObjectForRotation, Vector3.zero, new Vector3(i, 0, 0));
			platforms[i] = Body(platform, Vector3.zero, new Vector3(i, 0, 0));
		}
		// The player overlaps the gate in frames 20..40, the platforms in 80..100 and 140..160.
		Scene.Run(25);
		float angle = gate.transform.eulerAngles.z;
		Scene.Run(10);
		// While the player is inside, the gate is kinematic and its angle does not change.
		Assert.True(gateBody.isKinematic);
		Assert.Equal(angle, gate.transform.eulerAngles.z);
		Scene.Run(15);
		Assert.False(gateBody.isKinematic);
		// After the player leaves, the gate is no longer kinematic, angVel still reads (0, 0, 1),
		// and the gate has turned more than half a degree past the held angle.
		Assert.Equal(new Vector3(0, 0, 1), spin.angVel);
		Assert.True(gate.transform.eulerAngles.z > angle + 0.5f);
		Scene.Run(40);
		// Platform 0, whose master has no spin, turns at -5 about x while the player is on it and
		// stops after; platform 1, whose master spins at 1, holds 1 both times.
		Assert.Equal(-5, platforms[0].angularVelocity.x);
		Scene.Run(20);
		Assert.Equal(0, platforms[0].angularVelocity.x);
		Scene.Run(40);
		Assert.Equal(1, platforms[1].angularVelocity.x);
		Scene.Run(20);
		Assert.Equal(1, platforms[1].angularVelocity.x);
		Scene.NoExceptions();
	}

	[Fact]
	public void ReflectorTurnsOnlyWhileHeldAndABlockedPathIgnoresTheNode()
	{
		Scene.Reset();
		Scene.Make("Main Camera", "MainCamera", 0, 0, -20).AddComponent<Camera>();
		GameObject node = Scene.Make("Node", "NodeObject", -3, -5);
		node.layer = 9;
		Add<IONodeObjectProperties>(node);
		// The node on layer 9 moves right at 4 units a second, past slot 0 on layer 8 at x 0 and
		// slot 1 on layer 10 at x 4.
		Body(node, new Vector3(4, 0, 0), Vector3.zero);
		IOTargetObjectProperties2[] slots = new IOTargetObjectProperties2[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject slot = Scene.Make("Slot", "TargetObject", 4 * i, -5);
			slot.layer = 8 + 2 * i;
			slots[i] = slot.AddComponent<IOTargetObjectProperties2>();
			Add<IOReturnTargetObject>(slot).nodeObject = node;
		}
		IOHandlePathBlocker blocker = Scene.Make("Path blocker").AddComponent<IOHandlePathBlocker>();
		blocker.object1 = slots[0].gameObject;
		// With slot 0 set against the node in the blocker, slot 0 is never picked while slot 1 is.
		blocker.object2 = node;
		GameObject reflector = Scene.Make("Reflector", "Untagged", 0, 5);
		IOHandleRotatingReflector handle = Add<IOHandleRotatingReflector>(reflector);
		Rigidbody body = Body(reflector, Vector3.zero, new Vector3(0, 0, 2));

		Scene.Press(node);
		Scene.Run(100);
		Scene.Release();
		Assert.False(slots[0].targetObjectWasPicked);
		Assert.True(slots[1].targetObjectWasPicked);

		// A hundred steps before the reflector was pressed left it at 0 degrees despite its z spin
		// of 2.
		Assert.Equal(0, Deg(reflector.transform.eulerAngles.z), 3);
		Scene.Press(reflector);
		Scene.Run(10);
		Assert.True(handle.active);
		Scene.Release();
		Assert.False(handle.active);
		Assert.True(body.isKinematic);
		float angle = reflector.transform.eulerAngles.z;
		// Held for ten steps of 0.02 s at 2 rad/s, it turns about 0.4 rad, roughly 23 degrees; on
		// release it is kinematic and holds that angle.
		Assert.InRange(angle, 20, 30);
		Scene.Run(10);
		Assert.Equal(angle, reflector.transform.eulerAngles.z);
		Scene.NoExceptions();
	}

	[Fact]
	public void MoversPalletsAndWaypointsFollowTheirDrivers()
	{
		Scene.Reset();
		GameObject mover = Scene.Make("Mover", "Untagged", 0, 0, 5);
		mover.AddComponent<Mover>();
		IOHandleTram tram = Scene.Make("Tram").AddComponent<IOHandleTram>();
		tram.mover = mover;
		tram.shift = new Vector3(0, 1, 0);
		GameObject teker1 = Scene.Make("teker1", "Untagged", 0, 20), teker2 = Scene.Make("teker2", "Untagged", 10, 20);
		teker1.transform.localScale = new Vector3(10, 10, 10);
		teker2.transform.localScale = new Vector3(8, 8, 8);
		// The top run lies at the first wheel's top edge less 1.2.
		GameObject pallet = Scene.Make("Pallet", "Untagged", 0, 23.8f);
		IOPaletMove belt = pallet.AddComponent<IOPaletMove>();
		belt.teker1 = teker1;
		belt.teker2 = teker2;
		IOObjectMoveWithTheWheel rider = Scene.Make("Rider").AddComponent<IOObjectMoveWithTheWheel>();
		rider.attachmentPoint = pallet.transform;
		// The rider must stay at the pallet's position plus this shift.
		rider.shift = new Vector3(0, 0.5f, -1);
		GameObject master = Scene.Make("Master", "Untagged", 0, -10);
		master.transform.localScale = new Vector3(2, 2, 2);
		Body(master, Vector3.zero, new Vector3(0, 0, -2));
		GameObject pallet2 = Scene.Make("Pallet 2", "Untagged", 1, -10);
		IOPaletMove2 chain = pallet2.AddComponent<IOPaletMove2>();
		chain.masterObject = master;
		chain.endObject = Scene.Make("End", "Untagged", 4, -10).transform;
		// The second pallet starts at x 1, between the master at 0 and the end at 4, with an
		// upward velocity of 1, yet it is expected to end kinematic at y -10.
		Rigidbody palletBody = Body(pallet2, new Vector3(0, 1, 0), Vector3.zero);
		GameObject[] points = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			IOHandleWayPoint point = (points[i] = Scene.Make("Waypoint", "Untagged", 0, 30 + i)).AddComponent<IOHandleWayPoint>();
			point.waypointToBeSwapped = Scene.Make("Other waypoint", "Untagged", 5, 30 + i).transform;
			// Waypoint 0's pacer spins at 0.4 about z and waypoint 1's not at all; only waypoint 0
			// moves to its swap position at x 5.
			Body(point.pacer = Scene.Make("Pacer"), Vector3.zero, new Vector3(0, 0, 0.4f * (1 - i)));
		}
		GameObject locked = Scene.Make("Locked", "Untagged", 3, 3, 3);
		locked.AddComponent<LockPosition>();
		// The locked body gets a velocity and a z spin of 1; after fifty steps it is still at (3,
		// 3, 3) but has turned about 57 degrees, that is 1 rad/s for 1 s.
		Body(locked, new Vector3(1, 1, 0), new Vector3(0, 0, 1));
		GameObject wheel = Scene.Make("Wagon wheel");
		wheel.AddComponent<IOWagolWheelFixZ>();
		// The wagon wheel spins about all three axes, yet only its x angle changes.
		Body(wheel, Vector3.zero, new Vector3(1, 1, 1));

		Scene.Run(50);
		Near(new Vector3(5, 23.8f, 0), pallet, 0.15f);
		Near(pallet.transform.position + rider.shift, rider.gameObject, 0.001f);
		// At 2 units a second the second pallet goes from x 1 to about 3 in fifty steps, and
		// thirty steps later, having passed the end at x 4, it is back between x 0 and 0.5.
		Near(new Vector3(3, -10, 0), pallet2, 0.05f);
		Assert.Equal(1, pallet2.transform.localScale.x);
		Assert.True(palletBody.isKinematic);
		Near(new Vector3(5, 30, 0), points[0]);
		Near(new Vector3(0, 31, 0), points[1]);
		Near(new Vector3(3, 3, 3), locked, 0.001f);
		Assert.InRange(locked.transform.eulerAngles.z, 50, 60);
		Assert.InRange(wheel.transform.eulerAngles.x, 20, 80);
		Assert.Equal(0, Deg(wheel.transform.eulerAngles.y), 2);
		Assert.Equal(0, Deg(wheel.transform.eulerAngles.z), 2);
		Scene.Run(10);
		// After sixty steps the mover is near (3, -3, 5) and the tram at the mover plus (0, 1, 0).
		Near(new Vector3(3, -3, 5), mover, 0.1f);
		Near(mover.transform.position + tram.shift, tram.gameObject, 0.001f);
		Scene.Run(20);
		Assert.InRange(pallet2.transform.position.x, 0, 0.5f);
		Scene.Run(200);
		// After 280 steps the pallet is upside down at (2.5, 17.2), on the run below the wheels.
		Near(new Vector3(2.5f, 17.2f, 0), pallet, 0.15f);
		Assert.Equal(180, pallet.transform.eulerAngles.z, 2);
		Scene.Run(220);
		// Round the first wheel to within pay of its own edge, then back on the top run.
		Near(new Vector3(5.8f, 23.8f, 0), pallet, 0.15f);
		Assert.Equal(0, Deg(pallet.transform.eulerAngles.z), 2);
		float x = pallet2.transform.position.x;
		Host.Frame(0.01f); // 2 units/s over a 0.01 s frame
		Assert.Equal(x + 0.02f, pallet2.transform.position.x, 3);
		Scene.NoExceptions();
	}

	[Fact]
	public void DragHelpersMoveTurnAndFlagWhatThePressHolds()
	{
		Scene.Reset();
		Scene.Make("Main Camera", "MainCamera", 0, 0, -20).AddComponent<Camera>();
		GameObject crate = Scene.Make("Crate", "Untagged", -5, 2);
		// The crate is set as its own object to be moved.
		Add<IOMoveWithMouse>(crate).objectToBeMoved = crate;
		GameObject handle = Scene.Make("Handle", "Untagged", 0, -3);
		OnTarget onTarget = Add<OnTarget>(handle);
		IOIsObject isObject = handle.AddComponent<IOIsObject>();
		GameObject dial = Scene.Make("Dial", "Untagged", 5);
		Add<RotateToTarget>(dial);
		Scene.Run(2);

		Scene.Drag(crate, Scene.Make("Place", "Untagged", -3, 4));
		// Dragged toward a place at (-3, 4), the crate follows only in x and keeps y 2.
		Near(new Vector3(-3, 2, 0), crate, 0.05f);

		Host.Axis("Mouse X", 5);
		Scene.Press(handle);
		Scene.Run(4);
		// Pressing the handle sets both flags for as long as it is held; the dial, not pressed,
		// stays at 0.
		Assert.True(onTarget.onTarget && isObject.picked);
		Assert.Equal(0, dial.transform.eulerAngles.z);
		Scene.Release();
		Assert.False(onTarget.onTarget || isObject.picked);

		Scene.Press(dial);
		Scene.Run(4);
		// Pressing the dial for four steps with Mouse X at 5 turns it 25 degrees; a later press on
		// the handle leaves it there.
		Assert.Equal(25, dial.transform.eulerAngles.z, 2);
		Scene.Release();
		Scene.Press(handle);
		Scene.Run(4);
		Assert.Equal(25, dial.transform.eulerAngles.z, 2);
		Scene.NoExceptions();
	}
}
