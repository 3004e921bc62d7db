/*
 * Checks how the engine's mode flags drive the rest of a level: pausing, the on-screen joystick
 * and the two light scripts. Each test builds a fresh Level, sets a flag or clicks a view button,
 * and runs frames through the host. It then asserts on time scale, sound, sprite, position or
 * light intensity. Pulse gives the intensity expected from a pulsing light, and Lamp builds a
 * light together with the script under test.
 */
using UnityEngine;
using Xunit;

public class ModeTests
{
	/// <summary>
	/// Expected intensity of a light that swings between 8 and 0 once every duration seconds at the
	/// current Time.time. For duration 2, t = 0 gives 8, t = 0.5 gives 4 and t = 1 gives 0.
	/// </summary>
	static float Pulse(float duration) { return 8 * (Mathf.Cos(Time.time / duration * 2 * (float)System.Math.PI) * 0.5f + 0.5f); }

	static Light Lamp<T>(string name) where T : MonoBehaviour, new()
	{
		GameObject go = Scene.Make(name);
		go.AddComponent<T>();
		// The script goes on before the Light, and the Light is returned so tests read intensity
		// directly and reach the script through GetComponent.
		return go.AddComponent<Light>();
	}

	[Fact]
	public void PauseStopsTimeAndTheSoundAndTutorialPauseHidesTheViewButtons()
	{
		Scene.Reset();
		Level level = new Level();
		GameObject machine = Scene.Make("Machine sound");
		AudioSource sound = machine.AddComponent<AudioSource>();
		sound.Play();
		machine.AddComponent<IOHandleSoundDuringPause>();
		Scene.Run(3);
		Assert.Equal(1, Time.timeScale);
		Assert.True(sound.isPlaying);

		level.engine.pauseMode = true;
		Scene.Run(2);
		// Sampled after two paused frames, so the later equality shows time stands still while
		// frames keep running.
		float paused = Time.time;
		Scene.Run(5);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(paused, Time.time);
		Assert.False(sound.isPlaying);

		level.engine.pauseMode = false;
		Scene.Run(2);
		Assert.Equal(1, Time.timeScale);
		Assert.True(sound.isPlaying);

		level.engine.tutorialPauseMode = true;
		Scene.Run(2);
		Assert.Equal(0, Time.timeScale);
		// Setting only the tutorial flag must also raise pauseMode, which is why the time scale
		// and sound checks still hold here.
		Assert.True(level.engine.pauseMode);
		Assert.False(level.engine.cameraViewButtonsAreVisible);
		Assert.False(sound.isPlaying);
		Scene.NoExceptions();
	}

	[Fact]
	public void TheJoystickShowsAndIsPinnedOnlyInCharacterViewWithNoButtonsShown()
	{
		Scene.Reset();
		Level level = new Level();
		GameObject joystick = Scene.Make("Joystick", "Untagged", 7, 7, 0);
		TouchScript.TouchManagerSpriteRenderer sprite = joystick.AddComponent<TouchScript.TouchManagerSpriteRenderer>();
		joystick.AddComponent<IOScreenJoystickProperties>();
		joystick.AddComponent<IOAdjustJoystickPosition>().joystickPosition = new Vector3(-5, -4, 1);
		Scene.Run(3);
		Assert.False(sprite.enabled);
		// Before character mode the joystick keeps its scene position (7, 7, 0) and ignores
		// joystickPosition.
		Assert.Equal(new Vector3(7, 7, 0), joystick.transform.position);

		Scene.Click(level.characterButton);
		Scene.Run(1);
		Assert.True(level.engine.characterMode);
		Assert.True(sprite.enabled);
		Assert.Equal(new Vector3(-5, -4, 1), joystick.transform.position);

		// Either menu layer hides the joystick even while characterMode stays on.
		level.engine.inGameMenuButtonsAreVisible = true;
		Scene.Run(1);
		Assert.False(sprite.enabled);
		level.engine.inGameMenuButtonsAreVisible = false;
		level.engine.levelEndButtonsAreVisible = true;
		Scene.Run(1);
		Assert.False(sprite.enabled);
		Scene.NoExceptions();
	}

	[Fact]
	public void InTheInventoryTheSpotlightPulsesAndTheDirectionalLightIsOff()
	{
		Scene.Reset();
		Level level = new Level();
		Light sun = Lamp<IOLight>("Directional light");
		Light spot = Lamp<IOLight>("Spotlight");
		spot.GetComponent<IOLight>().duration = 2;
		Scene.Run(3);
		Assert.Equal(2.6f, sun.intensity, 3);
		Assert.Equal(0, spot.intensity);

		Scene.Click(level.inventoryButton);
		Scene.Run(10);
		Assert.True(level.engine.inventoryMode);
		Assert.Equal(0, sun.intensity);
		Assert.Equal(Pulse(2), spot.intensity, 3);
		float first = spot.intensity;
		Scene.Run(25);
		Assert.Equal(Pulse(2), spot.intensity, 3);
		// Matching the formula twice is not enough alone; the gap of more than 1 shows the value
		// actually moved between the two samples.
		Assert.True(first - spot.intensity > 1);
		Scene.NoExceptions();
	}

	[Fact]
	public void InLevel0TheCharacterLightPulsesInWideViewUntilTheInventoryTriggerFires()
	{
		Scene.Reset();
		Level level = new Level();
		GameObject part = level.Part("Gear", 8, -4);
		GameObject slot = level.Slot("Gear slot", 8, 4);
		Light spot = Lamp<IOLightLevel0>("Spotlight");
		Light glow = Lamp<IOLightLevel0>("Character Light");
		GameObject trigger = Scene.Make("Inventory trigger", "Untagged", -8, -3, 0);
		trigger.AddComponent<BoxCollider>().isTrigger = true;
		IOInventoryTriggerLevel0 inventoryTrigger = trigger.AddComponent<IOInventoryTriggerLevel0>();
		glow.GetComponent<IOLightLevel0>().inventoryTrigger = trigger;
		level.player.AddComponent<CharacterMotor>();
		level.player.AddComponent<IO2DPlatformController>();
		Scene.Run(5);
		Assert.Equal(0, spot.intensity);
		Assert.Equal(0, glow.intensity);

		Scene.Drag(part, slot);
		Scene.Run(7);
		Assert.True(level.engine.wideAngleViewMode);
		Assert.Equal(8, spot.intensity);
		Assert.Equal(Pulse(1), glow.intensity, 3);
		Assert.False(inventoryTrigger.triggered);

		// The player starts at x -10 and the trigger sits at x -8, so walking right reaches it
		// within the 20 frames.
		Host.Axis("Horizontal", 1);
		Scene.Run(20);
		Assert.True(inventoryTrigger.triggered);
		float held = glow.intensity;
		Scene.Run(12);
		Assert.Equal(held, glow.intensity);
		Assert.NotEqual(Pulse(1), glow.intensity, 1);

		Scene.Click(level.inventoryButton);
		Scene.Run(2);
		Assert.Equal(0, spot.intensity);
		Assert.Equal(0, glow.intensity);
		Scene.NoExceptions();
	}
}
