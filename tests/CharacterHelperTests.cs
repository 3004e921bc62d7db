/*
 * Builds one scene of level helpers around a saved character choice and checks their effects in
 * three stages: after the first step, after fifty steps of running right, and after the mouse
 * button is pressed. The saved prefs, the engine flag and the already-triggered inventory trigger
 * are all set before the first Scene.Run, because the first assertions expect the helpers to have
 * acted on them by then. A second, smaller scene then checks the podium flag when no character is
 * chosen.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class CharacterHelperTests
{
	/// <summary>
	/// Makes a background figure with an Animation and an idle clip named idle, so a later
	/// crossfade to it can be checked by name; active sets its starting visibility.
	/// </summary>
	static GameObject Figure(string name, bool active)
	{
		GameObject figure = Scene.Make(name);
		figure.AddComponent<Animation>();
		figure.AddComponent<IOBackgroundCharacterLevel10>().idleAnimation = new AnimationClip { name = "idle" };
		figure.SetActive(active);
		return figure;
	}

	[Fact]
	public void HelpersFixTheSavedCharacterItsPlaceAndTheBackground()
	{
		Scene.Reset();
		// Saved choice 1 is the value engine.character is expected to hold after the first step.
		File.WriteAllText(Host.PrefsPath, "Character=1\n");
		Scene.Make("DataBank", "DataBank").AddComponent<IODataBank>();
		GameObject theGame = Scene.Make("TheGame", "TheGame");
		IOMainGameEngine3 engine = theGame.AddComponent<IOMainGameEngine3>();
		engine.characterMode = true; // set by a camera's character button, not in this scene
		theGame.AddComponent<IOInitializeLevel>();
		GameObject player = Scene.Make("Player", "Player");
		CharacterController controller = player.AddComponent<CharacterController>();
		// The player's movement components all start disabled; the first assertions expect every
		// one of them switched back on.
		controller.enabled = false;
		player.AddComponent<CharacterMotor>().enabled = false;
		player.AddComponent<IO2DPlatformController>().enabled = false;
		player.AddComponent<IO2DPlatformControllerBridge>().enabled = false;
		IOFixLevel0Load fix = theGame.AddComponent<IOFixLevel0Load>();
		fix.maleCharacter = player;
		fix.femaleCharacter = Scene.Make("Female character");
		// The inventory trigger sits at y 50, out of the player's way, and starts triggered so its
		// reset can be seen.
		fix.inventoryTrigger = Scene.Make("Inventory trigger", "Untagged", 0, 50, 0);
		IOInventoryTriggerLevel0 inventoryTrigger = fix.inventoryTrigger.AddComponent<IOInventoryTriggerLevel0>();
		inventoryTrigger.triggered = true;
		IOHandleBackgroundCharacterLevel10 others = theGame.AddComponent<IOHandleBackgroundCharacterLevel10>();
		others.maleCharacter = Figure("Background male", true);
		others.femaleCharacter = Figure("Background female", false);
		IOHandleBackgroundVisibility backdrop = theGame.AddComponent<IOHandleBackgroundVisibility>();
		backdrop.backgroundItem1 = Scene.Make("Near backdrop");
		backdrop.backgroundItem2 = Scene.Make("Far backdrop");
		// With the trigger at x 2, the player starting near x 0 should see the near backdrop, and
		// after passing x 2 the far one.
		backdrop.triggerPositionX = 2;
		// The Z fix box at x 4 spans z -1 to 7 around z 3, so the player running to about x 6
		// crosses it and is expected to end at z 3.2.
		BoxCollider zFix = Scene.Make("Z fix", "Untagged", 4, 0, 3).AddComponent<BoxCollider>();
		zFix.isTrigger = true;
		zFix.size = new Vector3(1, 1, 8);
		zFix.gameObject.AddComponent<IOFixCharacterPositionZ>();
		GameObject follower = Scene.Make("Follower", "Untagged", -5, 0, 0);
		follower.AddComponent<IOFollowTheMaster>();
		// The podium sits at y -50, away from the player, so leftThePodium being true after one
		// step does not come from walking off it.
		IOHandlePodium podium = Scene.Make("Podium", "Untagged", 0, -50, 0).AddComponent<IOHandlePodium>();
		Scene.Make("Level end", "Finish", 100, 0, 0);
		GameObject model = Scene.Make("Male model");
		Animation animation = model.AddComponent<Animation>();
		IOCharacterAnimationController animator = model.AddComponent<IOCharacterAnimationController>();
		// The model's animator starts disabled; no clip is crossfaded on it until the mouse button
		// is pressed.
		animator.enabled = false;
		animator.mainCharacter = player;
		animator.idleAnimation = new AnimationClip { name = "idle" };
		animator.runAnimation = new AnimationClip { name = "run" };
		model.AddComponent<IOFixCharacterAnimationControllerLevel11>();

		Scene.Run(1);
		Assert.Equal(1, engine.character);
		Assert.True(controller.enabled && player.GetComponent<CharacterMotor>().enabled);
		Assert.True(player.GetComponent<IO2DPlatformController>().enabled && player.GetComponent<IO2DPlatformControllerBridge>().enabled);
		Assert.Equal(0.3f, controller.radius, 5);
		Assert.False(inventoryTrigger.triggered);
		Assert.True(podium.leftThePodium);
		Assert.False(others.maleCharacter.activeSelf);
		Assert.True(backdrop.backgroundItem1.activeSelf);
		Assert.False(backdrop.backgroundItem2.activeSelf);
		Assert.False(animator.enabled);

		Host.Axis("Horizontal", 1);
		Scene.Run(50);
		// At full axis, fifty steps carry the player to about x 6, past the backdrop trigger and
		// through the Z fix box.
		Assert.InRange(player.transform.position.x, 5.5f, 6.5f);
		Assert.Equal(3.2f, player.transform.position.z, 3);
		// Compared as strings, the follower's position must match the player's to the printed
		// precision.
		Assert.Equal(player.transform.position.ToString(), follower.transform.position.ToString());
		Assert.False(backdrop.backgroundItem1.activeSelf);
		Assert.True(backdrop.backgroundItem2.activeSelf);
		Assert.True(others.femaleCharacter.activeSelf);
		Assert.Equal("idle", others.femaleCharacter.GetComponent<Animation>().crossFadedTo);
		Assert.Null(animation.crossFadedTo);

		Host.MouseButton(0, true);
		Scene.Run(2);
		Assert.True(animator.enabled);
		Assert.Equal("run", animation.crossFadedTo);
		Scene.NoExceptions();

		// With no character chosen the podium is left only when the character walks off it.
		Scene.Reset();
		// Only the engine exists here and no prefs are written, so no character is chosen.
		Scene.Make("TheGame", "TheGame").AddComponent<IOMainGameEngine3>();
		GameObject stand = Scene.Make("Podium");
		stand.AddComponent<BoxCollider>().isTrigger = true;
		podium = stand.AddComponent<IOHandlePodium>();
		GameObject walker = Scene.Make("Player", "Player");
		walker.AddComponent<BoxCollider>();
		// The walker starts at the podium's centre moving right at 5 units a second; it is
		// expected to still be inside after five steps and out after twenty-five.
		walker.AddComponent<Rigidbody>().velocity = new Vector3(5, 0, 0);
		Scene.Run(5);
		Assert.False(podium.leftThePodium);
		Scene.Run(20);
		Assert.True(podium.leftThePodium);
		Scene.NoExceptions();
	}
}
