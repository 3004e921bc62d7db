/*
 * Builds small rigid-body machines, one scene per test, steps them and checks the motion each
 * component passes on. The cases cover gears copying or mirroring a master's spin, slots sharing
 * their fastest spin, belts coupling two pulleys, cannons and trigger zones pushing bodies,
 * spawners with lifetimes, layer-based picking, and UV scroll and sway. Helpers at the end place
 * named objects, make boxed rigid bodies and disabled prefabs, and wire a belt to two pulleys by
 * reflection, so one helper serves three belt types.
 */
using System;
using UnityEngine;
using Xunit;

public class MachineTests
{
	[Fact]
	public void GearsFollowTheirMasterAndSlotsSpinAtTheirFastest()
	{
		Scene.Reset();
		Rigidbody master = Body(0, 0);
		// The master gets a torque of 10 about z; after fifty steps its spin should be near 10,
		// and the gauge must read the same value.
		master.gameObject.AddComponent<RigidBodyRotate>().torque = V(0, 0, 10);
		var gauge = master.gameObject.AddComponent<IOGetRigidbodyAngularVelocity>();
		// A starting x spin of 1 lets the check show that the mirror keeps x and negates only the
		// master's z.
		Rigidbody mirrored = Body(2, 0, default, V(1, 0, 0));
		mirrored.gameObject.AddComponent<IORotationTransferNegative>().masterObject = master.gameObject;
		var copy = Add<IORotationTransferNoRigidbody>(4, 0);
		copy.masterObjectTransform = master.transform;
		var turned = Add<IORotationTransfer2>(6, 0);
		turned.masterTransform = master.transform;
		// turned must equal the master's rotation times a 90 degree turn about y, while plain,
		// with no extra rotation set, copies the master exactly.
		turned.additionalRotation = Quaternion.Euler(0, 90, 0);
		var plain = Add<IORotationTransfer2>(7, 0);
		plain.masterTransform = master.transform;
		Rigidbody pair = Body(10, 0);
		pair.transform.rotation = Quaternion.Euler(0, 0, 90);
		// The twist gear body spins at 2 about z and drives pair, which is turned 90 degrees about
		// z.
		Body(8, 0, default, V(0, 0, 2)).gameObject.AddComponent<TwistGear>().pair = pair.transform;
		var manager = Add<IONRotationTransferManager>(0, 0);
		manager.totalNumberOfSlots = 2;
		manager.maxAngularVelocitySlot = new float[2];
		// Slots 0, 0, 1 and 7 get z spins 3, 1, -0.5 and 9. Both slot-0 gears end at 3, the lone
		// slot-1 gear keeps -0.5, and slot 7, beyond totalNumberOfSlots 2, keeps 9; x stays 2 on
		// every gear.
		int[] slots = { 0, 0, 1, 7 };
		Rigidbody[] gears = Array.ConvertAll(new[] { 3f, 1, -0.5f, 9 }, z => Body(3 * z, 5, default, V(2, 0, z), "TargetObject"));
		for (int i = 0; i < 4; i++)
			gears[i].gameObject.AddComponent<IONHandleSlotForTargetObject>().slot = slots[i];
		Scene.Run(50);

		Assert.InRange(master.angularVelocity.z, 9.7f, 10.1f);
		Assert.Equal(master.angularVelocity.z, gauge.angVel);
		Assert.Equal(V(1, 0, -master.angularVelocity.z), mirrored.angularVelocity);
		Assert.Equal(master.transform.rotation, copy.transform.rotation);
		Assert.Equal(master.transform.rotation * Quaternion.Euler(0, 90, 0), turned.transform.rotation);
		Assert.Equal(master.transform.rotation, plain.transform.rotation);
		// 50 steps x 3 x 2 rad/s x 0.02 s about the pair's own Y
		Assert.InRange((pair.transform.InverseTransformDirection(pair.angularVelocity) - V(0, 6, 0)).magnitude, 0, 0.01f);
		Assert.Equal(new[] { 3f, 3f, -0.5f, 9f }, Array.ConvertAll(gears, g => g.angularVelocity.z));
		Assert.All(gears, g => Assert.Equal(2, g.angularVelocity.x));
		Scene.NoExceptions();
	}

	[Fact]
	public void BeltsShareSpinBetweenPulleysAndScroll()
	{
		Scene.Reset();
		// Pulley A starts spinning at 2 about y and B at rest.
		var belt = Belt<PulleyBelt>(0, out Rigidbody a, out Rigidbody b);
		Belt<PulleyController>(5, out Rigidbody c, out Rigidbody d).transferBias = 2;
		var copyBelt = Belt<IOPulleyBelt>(10, out Rigidbody e, out Rigidbody f);
		Scene.Run(200);

		// Over 200 steps the plain belt brings both pulleys to about 1, half of A's starting 2.
		Assert.InRange(a.angularVelocity.y, 0.95f, 1.05f);
		Assert.InRange(b.angularVelocity.y, 0.95f, 1.05f);
		Assert.InRange(BeltU(belt), 3.9f, 4f);
		Assert.InRange(belt.GetComponentsInChildren<OscillateRotation>()[0].oscillation.x, 0.9f, 1.1f);
		// With transferBias 2, D ends up spinning about four times as fast as C.
		Assert.InRange(d.angularVelocity.y / c.angularVelocity.y, 3.8f, 4.2f);
		// B has A's pose from before A's last step
		Assert.InRange((e.transform.forward - f.transform.forward).magnitude, 0.035f, 0.045f);
		Assert.InRange(BeltU(copyBelt), 3.9f, 4f);
		Scene.NoExceptions();
	}

	[Fact]
	public void CannonsKickPushAndResetTheirBalls()
	{
		Scene.Reset();
		Rigidbody cannon = Body(0, 0);
		cannon.transform.rotation = Quaternion.Euler(0, 0, -90);
		cannon.gameObject.AddComponent<Cannon>();
		// The auto trigger at x 10 is entered by ball, which starts at x 7 moving right at 10.
		GameObject auto = Trigger(10, 0);
		var trigger = auto.AddComponent<CannonAutoTrigger>();
		trigger.cannon = cannon.gameObject;
		trigger.force = 500;
		trigger.launch = new AudioClip();
		var audio = auto.AddComponent<AudioSource>();
		Rigidbody ball = Body(7, 0, V(10, 0, 0));
		Add<BoxCollider>(10, 1);
		Rigidbody generated = Body(0, -10, V(5, 0, 0));
		Add<CannonBallGenerate>(0, 0).cannonball = generated.gameObject;
		Rigidbody falling = Body(0, 8, V(0, -10, 0));
		falling.gameObject.AddComponent<CannonBallGenerate2>().cannonball = falling.gameObject;
		Scene.Run(20);
		Host.Button("Fire1", true);
		// While Fire1 is held, the cannon has not moved yet.
		Scene.Run(2);
		Assert.Equal(Vector3.zero, cannon.velocity);

		Host.Button("Fire1", false);
		Scene.Run(3);
		// Releasing Fire1 sets the cannon's x velocity to about 1800 and the ball's in the trigger
		// to about 20, with the launch clip played once.
		Assert.InRange(cannon.velocity.x, 1799, 1801);
		Assert.InRange(ball.velocity.x, 19.9f, 20.1f);
		Assert.Equal(new[] { trigger.launch }, audio.playedOneShots);
		// back after 201 frames, or on falling below y 5
		Scene.Run(176);
		// Moving at 5 units a second, the generated ball is near x 20 just before its reset; one
		// more step puts it back near the origin.
		Assert.InRange(generated.transform.position.x, 20, 21);
		Scene.Run(1);
		Assert.InRange(generated.transform.position.x, 0, 0.2f);
		// The falling body dropped below y 5 and was put back at its start with no velocity.
		Assert.Equal(V(0, 8, 0), falling.transform.position);
		Assert.Equal(Vector3.zero, falling.velocity);
		Scene.NoExceptions();
	}

	[Fact]
	public void SourcesSpawnCopiesThatExpire()
	{
		Scene.Reset();
		var source = Add<IOMarbleSource>(0, 5);
		source.cannonball = Prefab("Marble");
		// Both spawners use a generation interval of 2 and a life of 1.
		source.isTimeForNewGeneration = 2;
		source.lifeOfTheMarble = 1;
		var launcher = Add<IOForceUpwards>(0, 20);
		launcher.cannonball = Prefab("Ball");
		launcher.isTimeForNewGeneration = 2;
		launcher.lifeOfTheMarble = 1;
		launcher.forceMultiplier = 100;
		Trigger(10, 0).AddComponent<IOMarbleSourceReceiver>().cannonball = Prefab("Received");
		Body(8, 0, V(5, 0, 0));
		// After 99 steps no copy has spawned, but the body from x 8 has entered the receiver,
		// which places one copy at its own position.
		Scene.Run(99);
		Assert.Empty(All("Marble"));
		Assert.Empty(All("Ball"));
		Assert.Equal(V(10, 0, 0), Assert.Single(All("Received")).transform.position);

		Scene.Run(26);
		// By step 125 one marble sits at the source and one ball rises at 2 units a second from y
		// 20; fifty steps later both have expired, and by step 334 a new marble exists.
		Assert.Equal(V(0, 5, 0), Assert.Single(All("Marble")).transform.position);
		GameObject ball = Assert.Single(All("Ball"));
		Assert.Equal(V(0, 2, 0), ball.GetComponent<Rigidbody>().velocity);
		Assert.InRange(ball.transform.position.y, 20.9f, 21.1f);
		Scene.Run(50);
		Assert.Empty(All("Marble"));
		Assert.Empty(All("Ball"));
		Scene.Run(159);
		Assert.Single(All("Marble"));
		// removing the copy after 5 s is no trigger exit
		Assert.Empty(All("Received"));
		Scene.NoExceptions();
	}

	[Fact]
	public void ACannonballPassesThroughLayer20()
	{
		Scene.Reset();
		Scene.Make("Main Camera", "MainCamera", 0, 0, -20).AddComponent<Camera>();
		// The ball, on layer 9, moves right at 10 past slots at x 0 and 4 on layers 20 and 21;
		// only the layer 21 slot is expected to be picked.
		GameObject ball = Body(-3, 0, V(10, 0, 0), default, "NodeObject").gameObject;
		ball.layer = 9;
		ball.AddComponent<IONodeObjectProperties>();
		ball.AddComponent<IOHandleCannonball>();
		var slots = new IOTargetObjectProperties2[2];
		for (int i = 0; i < 2; i++)
		{
			slots[i] = Add<IOTargetObjectProperties2>(4 * i, 0);
			slots[i].gameObject.layer = 20 + i;
			slots[i].gameObject.AddComponent<BoxCollider>();
			slots[i].gameObject.AddComponent<IOReturnTargetObject>().nodeObject = ball;
		}
		Scene.Press(ball);
		Scene.Run(40);

		Assert.False(slots[0].targetObjectWasPicked);
		Assert.True(slots[1].targetObjectWasPicked);
		Scene.NoExceptions();
	}

	[Fact]
	public void TriggerZonesPushOrTurnTheirBody()
	{
		Scene.Reset();
		Rigidbody[] bodies = Array.ConvertAll(new[] { 0f, 10, 20 }, y => Body(0, y));
		GameObject stay = Trigger(0, 0);
		// The push zone is stretched to three units along x. The body's x speed is read after
		// twenty steps and must not change over the next twenty, so the push is over by then.
		stay.transform.localScale = V(3, 1, 1);
		var push = stay.AddComponent<AddForce>();
		push.projectile = bodies[0].gameObject;
		push.force = V(100, 0, 0);
		// With no force set, the negative zone still leaves body 1 moving at exactly (30, 0, 0).
		Trigger(0, 10).AddComponent<AddForceNegative>().projectile = bodies[1].gameObject;
		var parts = Trigger(0, 20).AddComponent<AddForceToParts>();
		parts.projectile = bodies[2].gameObject;
		parts.force = V(0, 0, 50);
		Rigidbody wheel = Body(5, 30);
		// The wheel's child collider lies in the f trigger while the wheel body sits at x 5; the
		// wheel is expected to end with a z spin of 38 to 40.
		Add<BoxCollider>(0, 30).transform.parent = wheel.transform;
		Trigger(0, 30).AddComponent<f>().torque = V(0, 0, 50);
		Scene.Run(20);
		float pushed = bodies[0].velocity.x;
		Scene.Run(20);

		Assert.InRange(pushed, 15, 25);
		Assert.Equal(pushed, bodies[0].velocity.x);
		Assert.Equal(V(30, 0, 0), bodies[1].velocity);
		Assert.InRange(bodies[2].velocity.z, 9, 11);
		Assert.InRange(wheel.angularVelocity.z, 38, 40);
		Scene.NoExceptions();
	}

	[Fact]
	public void ScrollTextScrollsItsCopyOfTheMeshAndOscillationSwaysAroundTheStartPose()
	{
		Scene.Reset();
		// The shared mesh has two UVs. After fifty steps the renderer holds a different mesh with
		// uv[1] near (0.5, -1), while the shared mesh still has 0, so the scroll works on a copy.
		Mesh shared = new Mesh { uv = new Vector2[2] };
		IOScrollText text = Add<IOScrollText>(0, 0);
		text.scrollUV = new Vector2(0.5f, -1);
		text.gameObject.AddComponent<SkinnedMeshRenderer>().sharedMesh = shared;
		OscillateRotation sway = Add<OscillateRotation>(5, 0);
		// With an amplitude of 10 about z, the sway must stay within 10 degrees either side, read
		// as 0 to 10 or 350 to 360, and leave x at 0.
		sway.oscillation = V(0, 0, 10);
		sway.frequency = 2;
		Scene.Run(50);

		Vector2 uv = text.GetComponent<SkinnedMeshRenderer>().sharedMesh.uv[1];
		Assert.InRange(uv.x, 0.49f, 0.51f);
		Assert.InRange(uv.y, -1.01f, -0.99f);
		Assert.Equal(0, shared.uv[1].x);
		float z = sway.transform.eulerAngles.z;
		Assert.True(z <= 10.01f || z >= 349.99f);
		Assert.Equal(0, sway.transform.eulerAngles.x, 3);
		Scene.NoExceptions();
	}

	/// <summary>
	/// Makes an untagged object named after T at (x, y) and adds T to it.
	/// </summary>
	static T Add<T>(float x, float y) where T : Component, new() { return Scene.Make(typeof(T).Name, "Untagged", x, y).AddComponent<T>(); }

	static GameObject[] All(string tag) { return GameObject.FindGameObjectsWithTag(tag); }

	static Vector3 V(float x, float y, float z) { return new Vector3(x, y, z); }

	/// <summary>
	/// Every body gets a BoxCollider so triggers and contacts see it; v and w set its starting
	/// velocity and spin.
	/// </summary>
	static Rigidbody Body(float x, float y, Vector3 v = default, Vector3 w = default, string tag = "Untagged")
	{
		var body = Scene.Make("Body", tag, x, y).AddComponent<Rigidbody>();
		body.velocity = v;
		body.angularVelocity = w;
		body.gameObject.AddComponent<BoxCollider>();
		return body;
	}

	static GameObject Trigger(float x, float y)
	{
		var zone = Add<BoxCollider>(x, y);
		zone.isTrigger = true;
		return zone.gameObject;
	}

	/// <summary>
	/// Makes a disabled, tagged body for spawners to copy; since FindGameObjectsWithTag returns
	/// only active objects, All counts only the copies.
	/// </summary>
	static GameObject Prefab(string tag)
	{
		GameObject prefab = Body(0, 0, default, default, tag).gameObject;
		prefab.SetActive(false);
		return prefab;
	}

	/// <summary>
	/// The pulleys sit three units either side of the belt, with A spinning at 2 about y. The
	/// fields are set by name, so T can be any belt type with pulleyRigidbodyA and pulleyRigidbodyB
	/// fields.
	/// </summary>
	static T Belt<T>(float y, out Rigidbody a, out Rigidbody b) where T : Component, new()
	{
		a = Body(-3, y, default, V(0, 2, 0));
		b = Body(3, y);
		T belt = Add<ScrollTexture>(0, y).gameObject.AddComponent<T>();
		typeof(T).GetField("pulleyRigidbodyA").SetValue(belt, a);
		typeof(T).GetField("pulleyRigidbodyB").SetValue(belt, b);
		var mesh = Add<SkinnedMeshRenderer>(0, y);
		mesh.sharedMesh = new Mesh { uv = new Vector2[1] };
		// The chained assignment parents both the mesh and the OscillateRotation object to the
		// belt, where BeltU and the oscillation check look them up.
		mesh.transform.parent = Add<OscillateRotation>(0, y).transform.parent = belt.transform;
		return belt;
	}

	/// <summary>
	/// Reads the u of the first UV on the belt's child mesh, the value the belt scrolls.
	/// </summary>
	static float BeltU(Component belt) { return belt.GetComponentsInChildren<SkinnedMeshRenderer>()[0].sharedMesh.uv[0].x; }
}
