/*
 * Drives the tutorial managers for the first level and for the level-2 and level-6 tutorials
 * through clicks and flag changes. Item and BlinkingItem make tutorial pages tagged TutorialItem,
 * numbered by tutorial and page and placed at z 5. Tests read a page's visibility from its
 * MeshRenderer. For the reflector and cannon tutorials, tests set the active flags by hand and
 * check how the manager reacts.
 */
using UnityEngine;
using Xunit;

public class TutorialTests
{
	static GameObject Item(int tutorial, int page)
	{
		GameObject item = Scene.Make("Tutorial " + tutorial + "." + page, "TutorialItem", 0, 0, 5);
		item.AddComponent<MeshRenderer>();
		IOTutorialItem properties = item.AddComponent<IOTutorialItem>();
		properties.tutorial = tutorial;
		properties.page = page;
		return item;
	}

	static GameObject BlinkingItem(int tutorial, int page)
	{
		GameObject item = Scene.Make("Blinking tutorial " + tutorial + "." + page, "TutorialItem", 0, 0, 5);
		item.AddComponent<MeshRenderer>();
		// Same as Item except for the script, so pages of both kinds can sit in one tutorial.
		IOBlinkingTutorialItem properties = item.AddComponent<IOBlinkingTutorialItem>();
		properties.tutorial = tutorial;
		properties.page = page;
		return item;
	}

	[Fact]
	public void TheFirstLevelTutorialPausesForItsPagesAndForTheCharacterPage()
	{
		Scene.Reset();
		Level level = new Level();
		GameObject part = level.Part("Gear", 8, -4);
		GameObject slot = level.Slot("Gear slot", 8, 4);
		IOTutorialManager tutorial = level.theGame.AddComponent<IOTutorialManager>();
		tutorial.tutorialContinueButton = Scene.Button("Continue", 0, -6, -12);
		tutorial.inventoryButton = level.inventoryButton;
		tutorial.wideAngleViewButton = level.wideAngleButton;
		tutorial.tutorialSkipButton = Scene.Button("Skip", 3, -6, -12);
		GameObject welcome = Item(0, 0), prompt = BlinkingItem(0, 1), controls = Item(0, 2), character = Item(7, 0);
		Scene.Run(3);
		Assert.False(Scene.Shown(welcome));

		// The first click anywhere, here screen point (5, 5), starts the tutorial and pauses the
		// game.
		Host.Mouse(5, 5);
		Host.MouseButton(0, true);
		Scene.Release();
		Scene.Run(1);
		Assert.True(Scene.Shown(welcome));
		Assert.Equal(0, Time.timeScale);
		Assert.False(level.engine.cameraViewButtonsAreVisible);

		Scene.Click(tutorial.tutorialContinueButton);
		Assert.False(Scene.Shown(welcome));
		// Continue moves from page 0 to page 2 of tutorial 0.
		Assert.True(Scene.Shown(controls));
		Scene.Run(60);
		Scene.Click(tutorial.tutorialContinueButton);
		Scene.Run(1);
		Assert.False(Scene.Shown(controls));
		Assert.Equal(1, Time.timeScale);

		Scene.Drag(part, slot);
		Scene.Run(2);
		// Snapping the part opens the character page, tutorial 7, and pauses the game again.
		Assert.True(Scene.Shown(character));
		Assert.Equal(0, Time.timeScale);
		Assert.False(Scene.Shown(prompt));

		Scene.Run(100);
		// Frames still run while time is paused, and after 100 of them the blinking prompt
		// appears.
		Assert.True(Scene.Shown(prompt));
		Scene.Click(tutorial.tutorialContinueButton);
		Assert.False(Scene.Shown(character));
		Scene.Run(5);
		// Once the character page is closed, the prompt is hidden again within 5 frames and time
		// resumes.
		Assert.False(Scene.Shown(prompt));
		Assert.Equal(1, Time.timeScale);
		Scene.NoExceptions();
	}

	[Fact]
	public void TheReflectorTutorialShowsItsSkipButtonUntilSkipped()
	{
		Scene.Reset();
		Scene.Make("Main Camera", "MainCamera", 0, 0, -20).AddComponent<Camera>();
		IOTutorialManagerLevel6 manager = Scene.Make("TheGame", "TheGame").AddComponent<IOTutorialManagerLevel6>();
		manager.tutorialSkipButton = Scene.Button("Skip", 0, 0, 0);
		manager.tutorialSkipButtonChild = Scene.Make("Skip picture");
		manager.tutorialSkipButtonChild.transform.parent = manager.tutorialSkipButton.transform;
		manager.rotatingReflectorControlTutorial1 = Scene.Make("Reflector tutorial 1");
		manager.rotatingReflectorControlTutorial2 = Scene.Make("Reflector tutorial 2");
		IOHandleRotatingReflectorControlTutorial reflectorTutorial = manager.rotatingReflectorControlTutorial2.AddComponent<IOHandleRotatingReflectorControlTutorial>();
		manager.rotatingReflectorControlTutorial1.AddComponent<IOHandleRotatingReflectorControlTutorial>();
		Scene.Run(2);
		// The skip picture starts inactive while no reflector tutorial is active.
		Assert.False(manager.tutorialSkipButtonChild.activeSelf);

		// The reflector tutorial's own logic is not in the project; its flag is set as it would.
		reflectorTutorial.rotatingReflectorControlTutorialActive = true;
		Scene.Run(1);
		// One active reflector tutorial is enough to show the skip picture.
		Assert.True(manager.tutorialSkipButtonChild.activeSelf);

		Scene.Click(manager.tutorialSkipButton);
		// Skip clears the active flag and hides the picture within the click's frames.
		Assert.False(reflectorTutorial.rotatingReflectorControlTutorialActive);
		Assert.False(manager.tutorialSkipButtonChild.activeSelf);
		Scene.NoExceptions();
	}

	[Fact]
	public void TheCannonTutorialButtonTurnsTheCannonTutorialOn()
	{
		Scene.Reset();
		Scene.Make("Main Camera", "MainCamera", 0, 0, -20).AddComponent<Camera>();
		IOTutorialManagerLevel2 manager = Scene.Make("TheGame", "TheGame").AddComponent<IOTutorialManagerLevel2>();
		manager.tutorialButton = Scene.Button("Tutorial button", 0, 0, 0);
		manager.cannonControlTutorial = Scene.Make("Cannon tutorial");
		IOHandleCannonControlTutorial cannonTutorial = manager.cannonControlTutorial.AddComponent<IOHandleCannonControlTutorial>();
		Scene.Run(2);
		// The manager turns the cannon tutorial on by itself within the first two frames.
		Assert.True(cannonTutorial.cannonControlTutorialActive);

		// Its own logic, not in the project, would end it; the flag is cleared as it would.
		cannonTutorial.cannonControlTutorialActive = false;
		Scene.Run(1);
		// Once cleared, the flag stays off until the button is clicked.
		Assert.False(cannonTutorial.cannonControlTutorialActive);
		Scene.Click(manager.tutorialButton);
		Assert.True(cannonTutorial.cannonControlTutorialActive);
		Scene.NoExceptions();
	}
}
