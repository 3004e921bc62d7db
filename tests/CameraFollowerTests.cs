/*
 * Drives camera follower scripts frame by frame in the simulated world. Each scenario resets the
 * scene and feeds mouse, button, key and axis input through Scene and Host. It then checks the
 * follower's target and offset, the camera's pose and the engine's mode flags.
 * ViewsArrowsAndPickedPart is one scenario run for both IOCameraFollow3 and IOCameraFollow4, which
 * are expected to differ in what the proceed button does; the other tests cover
 * IOCameraFollowLevel0, IOCameraFollow, the look-at scripts and FlyDeko.
 */
using UnityEngine;
using Xunit;

public class CameraFollowerTests
{
	/// <summary>
	/// Passes when the distance between the two vectors is under the tolerance, 0.05 by default;
	/// the message prints actual, then expected.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.05f)
	{
		Assert.True((expected - actual).magnitude < tolerance, actual + " != " + expected);
	}

	/// <summary>Holds a screen button: shown 2 units ahead of the camera while pressed, then put away.</summary>
	static void Hold(GameObject button, int frames = 1)
	{
		Transform cam = Camera.main.transform;
		button.transform.position = cam.position + cam.forward * 2;
		Scene.Press(button);
		Scene.Run(frames - 1);
		Scene.Release();
		// Each Hold puts its button back at y = -1000, where the scenario's buttons are created,
		// so only the button being held sits in front of the camera.
		button.transform.position = new Vector3(0, -1000, 0);
	}

	static void Key(KeyCode key, int frames)
	{
		Host.Key(key, true);
		Scene.Run(frames);
		Host.Key(key, false);
	}

	static GameObject MainCamera(out IOMainGameEngine3 engine)
	{
		Scene.Reset();
		// The engine is off: its Update needs an IOCameraFollow2 on its camera; only its mode flags are read here.
		engine = Scene.Make("TheGame", "TheGame").AddComponent<IOMainGameEngine3>();
		engine.enabled = false;
		// Tagged MainCamera so that Camera.main, used by Hold and by the mouse ray in
		// Physics.MouseEvents, is this object.
		GameObject cam = Scene.Make("Main Camera", "MainCamera", 0, 0, -20);
		cam.AddComponent<Camera>();
		cam.AddComponent<IOSmoothLookAt>();
		return cam;
	}

	static void ViewsArrowsAndPickedPart<T>(bool proceedOpensInventory) where T : MonoBehaviour, new()
	{
		GameObject cam = MainCamera(out IOMainGameEngine3 engine);
		GameObject part = Scene.Make("Part", "MovableObject", 5, 0, 0);
		part.AddComponent<IOMovableObjectProperties2>();
		part.AddComponent<BoxCollider>();
		dynamic follow = cam.AddComponent<T>();
		// Every public field whose name ends in Button gets its own parked button, so the same
		// setup fits both follower types.
		foreach (var field in typeof(T).GetFields())
			if (field.Name.EndsWith("Button"))
				field.SetValue(follow, Scene.Button(field.Name, 0, -1000, 0));
		GameObject wide = Scene.Make("Wide view", "Untagged", 0, 0, -20);
		GameObject inventory = Scene.Make("Inventory view", "Untagged", 0, 10, -15);
		follow.wideAngleTarget = wide;
		follow.inventoryTarget = inventory;
		follow.mainCharacter = Scene.Make("Player", "Player", -10, -3, 0);
		GameObject range = follow.cameraMovementRange = Scene.Make("Camera range");
		range.transform.localScale = new Vector3(10, 100, 100);
		Scene.Run(150);
		Assert.Equal(wide.transform, (Transform)follow.target);
		Near(wide.transform.position, cam.transform.position);

		// Pressing the part at x 5 should make it the target; the camera is then expected at the
		// part's x, 2 units up, still at z -20.
		Scene.Press(part);
		Scene.Run(1);
		Scene.Release();
		Scene.Run(150);
		Assert.Equal(part.transform, (Transform)follow.target);
		Near(new Vector3(5, 2, -20), cam.transform.position);

		Hold(follow.inventoryViewButton);
		Scene.Run(150);
		Assert.True(engine.inventoryMode);
		Assert.Equal(350, cam.transform.eulerAngles.y, 1);
		Near(new Vector3(0, 7, -15), cam.transform.position);

		Hold(follow.characterViewButton);
		Scene.Run(150);
		Assert.True(engine.characterMode);
		Assert.False(engine.cameraArrowsAreVisible);
		Assert.True(cam.GetComponent<IOSmoothLookAt>().enabled);
		// The player stands at (-10, -3, 0), so this is 1 unit to its right, 5 up and 10 back.
		Near(new Vector3(-9, 2, -10), cam.transform.position);

		Hold(follow.wideAngleViewButton);
		Scene.Run(150);
		Assert.False(engine.characterMode || engine.inventoryMode);
		Near(wide.transform.position, cam.transform.position);

		Hold(follow.moveCameraRightButton, 3);
		Key(KeyCode.Z, 1);
		Key(KeyCode.Q, 2);
		Key(KeyCode.A, 1);
		Hold(follow.moveCameraZoomInButton, 2);
		Hold(follow.moveCameraZoomOutButton, 1);
		// The three button holds and the Z, Q and A keys above are expected to add up to exactly
		// this offset.
		Near(new Vector3(2, 1, 1), (Vector3)follow.offset, 0.001f);

		// The range's x half-extent is 5: once the camera is past it, holding right adds nothing.
		Hold(follow.moveCameraRightButton, 60);
		float edge = follow.offset.x;
		Hold(follow.moveCameraRightButton, 10);
		Assert.Equal(edge, (float)follow.offset.x);
		Assert.True(cam.transform.position.x > 5);

		// Q stays down through the proceed press so the checks below can see that panning keeps
		// running while the button acts.
		Host.Key(KeyCode.Q, true);
		Hold(follow.proceedButton, 2);
		Host.Key(KeyCode.Q, false);
		if (proceedOpensInventory)
		{
			Assert.Equal(inventory.transform, (Transform)follow.target);
			Assert.True(engine.inventoryMode);
			Assert.Equal(-1, (float)follow.offset.y, 3); // the press opens the view once; panning goes on
		}
		else
			Assert.Equal(-1, (float)follow.offset.z, 3);
		Scene.NoExceptions();
	}

	[Fact]
	public void FollowersSwitchViewsPanAndTrackTheirTargets()
	{
		ViewsArrowsAndPickedPart<IOCameraFollow3>(false);
		ViewsArrowsAndPickedPart<IOCameraFollow4>(true);

		GameObject cam = MainCamera(out IOMainGameEngine3 engine);
		IOCameraFollowLevel0 level0 = cam.AddComponent<IOCameraFollowLevel0>();
		level0.target = Scene.Make("Wide view", "Untagged", 0, 0, -20).transform;
		level0.inventoryTarget = Scene.Make("Inventory view", "Untagged", 0, 10, -15);
		level0.cameraMovementRange = Scene.Make("Camera range");
		level0.cameraMovementRange.transform.localScale = new Vector3(100, 100, 100);
		level0.inventoryTrigger = Scene.Make("Trigger", "Untagged", 0, -50, 0);
		level0.inventoryTrigger.AddComponent<IOInventoryTriggerLevel0>();
		level0.inventoryTrigger.AddComponent<BoxCollider>().isTrigger = true;
		GameObject ball = Scene.Make("Ball", "Untagged", -5, -50, 0);
		ball.AddComponent<BoxCollider>();
		// The ball and the trigger are unit boxes on y -50; they first overlap when the ball's x
		// reaches -1, 4 units on, which at 5 units a second takes 0.8 s of physics steps.
		ball.AddComponent<Rigidbody>().velocity = new Vector3(5, 0, 0);
		Host.Mouse(512, 384);
		Host.MouseButton(0, true);
		Scene.Run(1);
		Assert.Equal(3, level0.smoothTime);
		Host.Mouse(1024, 384); // half a screen right: the view pans 2 units left a frame
		Scene.Run(3);
		Scene.Release();
		// Three frames at -2 each give -6.
		Assert.Equal(-6, level0.offset.x, 3);
		Scene.Run(50);
		Assert.True(cam.transform.position.x > -3);
		Scene.Run(250);
		Assert.Equal(0.3f, level0.smoothTime);
		Near(new Vector3(-6, 0, -20), cam.transform.position);

		Assert.True(level0.inventoryTrigger.GetComponent<IOInventoryTriggerLevel0>().triggered);
		Host.MouseButton(0, true);
		Scene.Run(2);
		Scene.Release();
		Scene.Run(100);
		Assert.True(engine.inventoryMode);
		Near(new Vector3(0, 7, -15), cam.transform.position);
		Scene.NoExceptions();

		Scene.Reset();
		GameObject follower = Scene.Make("Camera");
		follower.AddComponent<IOCameraFollow>().offset = new Vector3(2, 5, -10);
		Scene.Make("Part", "MovableObject", 10, 0, 0);
		foreach (float axis in new[] { 1f, -1f, 0f })
		{
			Host.Axis("Horizontal", axis);
			Scene.Run(200);
			// With the part at x 10 and offset (2, 5, -10), axis 1 should give (12, 5, -10), axis
			// -1 (8, 5, -10) and axis 0 (10, 5, -10), so the axis scales the x offset.
			Near(new Vector3(10 + 2 * axis, 5, -10), follower.transform.position);
		}
		Scene.NoExceptions();
	}

	[Fact]
	public void LookAtScriptsTurnTowardTheirTargetsAndFlyDekoTurnsAndPushes()
	{
		Scene.Reset();
		GameObject target = Scene.Make("Target", "Untagged", 5, 3, 0);
		GameObject middle = Scene.Make("Camera", "Untagged", 0, 0, -10);
		Rigidbody body = middle.AddComponent<Rigidbody>();
		middle.AddComponent<IOSmoothLookAt>().target = target.transform;
		GameObject around = Scene.Make("Looker", "Untagged", 0, 0, -10);
		around.AddComponent<IOSmoothLookAtAroundY>().target = target.transform;
		GameObject smooth = Scene.Make("Smooth looker", "Untagged", 0, 0, -10);
		smooth.AddComponent<SmoothLookAt>().target = target.transform;
		GameObject snap = Scene.Make("Snapping looker", "Untagged", 0, 0, -10);
		SmoothLookAt snapping = snap.AddComponent<SmoothLookAt>();
		snapping.target = target.transform;
		snapping.smooth = false;
		Vector3 toTarget = new Vector3(5, 3, 10).normalized;
		Scene.Run(1);
		Near(toTarget, snap.transform.forward, 0.001f);
		Assert.True((toTarget - smooth.transform.forward).magnitude > 0.1f);
		Scene.Run(100);
		Near(toTarget, smooth.transform.forward, 0.001f);
		// IOSmoothLookAtAroundY is expected to turn only about y, dropping the rise of 3;
		// IOSmoothLookAt is expected only to pitch, dropping the 5 to the side.
		Near(new Vector3(5, 0, 10).normalized, around.transform.forward, 0.001f);
		Near(new Vector3(0, 3, 10).normalized, middle.transform.forward, 0.001f);
		Assert.Equal(5, target.transform.position.x);
		Assert.True(body.freezeRotation);

		GameObject fly = Scene.Make("Fly");
		Rigidbody flyBody = fly.AddComponent<Rigidbody>();
		FlyDeko deko = fly.AddComponent<FlyDeko>();
		Host.Axis("Mouse X", 2); // 30 degrees of yaw
		Host.Axis("Mouse Y", 1); // 15 degrees up
		Scene.Run(1);
		Host.Axis("Mouse X", 0);
		Host.Axis("Mouse Y", 0);
		Host.Axis("Vertical", 1);
		Host.Axis("Horizontal", 1);
		Scene.Run(11);
		// (forward + right) x 10 N for 10 steps of 0.02 s on 1 kg
		Near(new Vector3(2.698f, 0.518f, 0.673f), flyBody.velocity, 0.01f);
		Host.Axis("Mouse Y", 10);
		Scene.Run(1);
		// At 15 degrees a unit this would add 150 degrees; the pitch is expected to stop at 90.
		Assert.Equal(90, deko.rotationY);
		Scene.NoExceptions();
	}
}
