/*
 * Plays full scenes built by the Level fixture through Scene and Host input. It checks the camera
 * follower, the engine's mode flags and the time scale across the view buttons and across mouse
 * drag and two-finger pinch inside the movement range and against a CameraBarrier. It also covers
 * the inventory trigger, camera path and title button, and a held reflector or fast-forward
 * button.
 */
using UnityEngine;
using Xunit;

public class CameraTests
{
	[Fact]
	public void ViewButtonsSwitchTheCameraBetweenCharacterAndInventory()
	{
		Scene.Reset();
		Level level = new Level();
		Scene.Run(5);
		Assert.Equal(level.wideAngleTarget.transform, level.follow.target);
		Assert.False(level.engine.inventoryMode);

		Scene.Tap(level.characterButton);
		Assert.Equal(level.player.transform, level.follow.target);
		Assert.True(level.engine.characterMode);
		Assert.False(level.engine.cameraArrowsAreVisible);
		Assert.True(level.mainCamera.GetComponent<IOSmoothLookAt>().enabled);
		float before = level.mainCamera.transform.position.x;
		Scene.Run(30);
		// Within 30 frames of the tap the camera should have moved at least 5 units left, but not
		// past x -10.
		Assert.InRange(level.mainCamera.transform.position.x, -10, before - 5);

		Scene.Tap(level.inventoryButton);
		Assert.True(level.engine.inventoryMode);
		Assert.False(level.engine.characterMode);
		Assert.True(level.engine.cameraArrowsAreVisible);
		Assert.Equal(level.inventoryTarget.transform, level.follow.target);
		// The tapped view button is expected to drop its pressed state once it has acted.
		Assert.False(level.inventoryButton.GetComponent<IOHandleButton>().pressed);
		Scene.Run(100);
		Assert.InRange(level.mainCamera.transform.position.y, 9.5f, 10.5f);
		Scene.NoExceptions();
	}

	[Fact]
	public void DragAndPinchMoveTheViewInsideTheRangeButNotIntoABarrier()
	{
		Scene.Reset();
		Level level = new Level();
		level.follow.cameraMovementRange.transform.localScale = new Vector3(20, 100, 40);
		Scene.Make("Barrier", "CameraBarrier", 0, -5, -20).transform.localScale = new Vector3(100, 2, 10);
		Scene.Run(5);
		Assert.Equal(3, level.follow.smoothTime);

		Host.Mouse(512, 384);
		Host.MouseButton(0, true);
		Scene.Run(1);
		Host.Mouse(1024, 768);
		Scene.Run(20);
		Assert.Equal(0.3f, level.follow.smoothTime);
		Assert.InRange(level.follow.offset.x, -10, -8);
		// The barrier's box spans y -6 to -4 (centre -5, scale 2), and the drag is expected to
		// stop with offset.y exactly at its top.
		Assert.Equal(-4, level.follow.offset.y);

		// The fingers start 200 px apart and spread by 20 px a frame.
		Host.Touches(new Touch { position = new Vector2(100, 100), deltaPosition = new Vector2(-10, 0) },
			new Touch { position = new Vector2(300, 100), deltaPosition = new Vector2(10, 0) });
		Scene.Run(1);
		Assert.Equal(-16, level.follow.offset.z, 3);
		Scene.Run(15);
		Assert.Equal(18, level.follow.offset.z, 3);
		Host.Touches();
		Scene.Release();
		Scene.NoExceptions();
	}

	[Fact]
	public void TheInventoryTriggerCameraPathAndTitleButtonSetTheView()
	{
		Scene.Reset();
		Level level = new Level();
		GameObject trigger = Scene.Make("Inventory trigger", "Untagged", -2, -3, 0);
		trigger.AddComponent<BoxCollider>().isTrigger = true;
		level.follow.inventoryTrigger = trigger;
		trigger.AddComponent<IOInventoryTriggerLevel0>();
		Scene.Make("Camera path", "CameraPath", -7, -3, 0).AddComponent<BoxCollider>().isTrigger = true;
		level.player.AddComponent<IOHandleCameraPath>();
		level.player.AddComponent<CharacterMotor>();
		level.player.AddComponent<IO2DPlatformController>();
		level.follow.titleButton = Scene.Button("Title button", 0, 0, 0);
		Scene.Run(5);
		Scene.Tap(level.characterButton);
		Scene.Run(2);
		Assert.Equal(-10, level.follow.offset.z);

		Host.Axis("Horizontal", 1);
		Scene.Run(25);
		Assert.True(level.follow.isWithinACameraPath);
		// Inside the camera path the follower is expected to double the character view's z offset,
		// from -10 to -20.
		Assert.Equal(-20, level.follow.offset.z);
		Scene.Run(60);
		Assert.False(level.follow.isWithinACameraPath);
		Assert.True(level.engine.inventoryMode);
		Assert.Equal(level.inventoryTarget.transform, level.follow.target);
		// Comparing the printed vectors rather than exact floats lets tiny rounding left in the
		// offset pass.
		Assert.Equal(new Vector3(0, -3, 0).ToString(), level.follow.offset.ToString());
		Host.Axis("Horizontal", 0);

		Scene.Tap(level.follow.titleButton);
		Assert.False(level.engine.characterMode);
		Assert.Equal(level.wideAngleTarget.transform, level.follow.target);
		Assert.Equal(Vector3.zero.ToString(), level.follow.offset.ToString());
		Scene.NoExceptions();
	}

	[Fact]
	public void AHeldReflectorStopsTheSwipeAndTheFastForwardButtonLastsWhileHeld()
	{
		Scene.Reset();
		Level level = new Level();
		IOHandleCameraForRotatingReflector swipe = level.mainCamera.AddComponent<IOHandleCameraForRotatingReflector>();
		GameObject[] reflectors = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			reflectors[i] = Scene.Make("Reflector " + i, "Untagged", -2 + 4 * i, 0, 0);
			reflectors[i].AddComponent<Rigidbody>();
			reflectors[i].AddComponent<BoxCollider>();
			reflectors[i].AddComponent<IOHandleRotatingReflector>();
		}
		swipe.rotatingReflector1 = reflectors[0];
		swipe.rotatingReflector2 = reflectors[1];
		GameObject fastForward = Scene.Button("Fast-forward button", 6, -4, -12);
		fastForward.AddComponent<IOFastForwardButtonProperties>();
		Scene.Run(5);

		Scene.Press(reflectors[1]);
		// Pressing a reflector should disable the swipe at once, with no Run in between.
		Assert.True(swipe.cameraSwipeIsDisabled);
		Vector3 offset = level.follow.offset;
		Host.Mouse(900, 700);
		Scene.Run(5);
		Assert.Equal(offset.ToString(), level.follow.offset.ToString());
		Scene.Release();
		Scene.Run(1);
		Assert.False(swipe.cameraSwipeIsDisabled);

		Scene.Press(fastForward);
		Scene.Run(2);
		// The time scale is expected to stay at 4 only while the button is held.
		Assert.Equal(4, Time.timeScale);
		Scene.Release();
		Scene.Run(2);
		Assert.Equal(1, Time.timeScale);
		Scene.NoExceptions();
	}
}
