/*
 * Drives a player with the platform controller and animation controller through the horizontal
 * axis. It checks distance and clip at full, partial and zero input, then lets the player run into
 * a pit that sends it back and counts a fall. The level end at x 50 is out of reach and the engine
 * is disabled, so only these components move the player.
 */
using UnityEngine;
using Xunit;

public class CharacterTests
{
	[Fact]
	public void TheHorizontalAxisWalksOrRunsTheCharacterAndAFallTakesItBack()
	{
		Scene.Reset();
		Scene.Make("TheGame", "TheGame").AddComponent<IOMainGameEngine3>().enabled = false;
		Scene.Make("Level end", "Finish", 50, 0, 0);
		IODataBank dataBank = Scene.Make("DataBank", "DataBank").AddComponent<IODataBank>();
		GameObject player = Scene.Make("Player", "Player", 0, 0, 0);
		player.AddComponent<CharacterMotor>();
		player.AddComponent<IO2DPlatformController>();
		player.AddComponent<IO2DPlatformControllerBridge>();
		player.AddComponent<CharacterController>();
		Animation animation = player.AddComponent<Animation>();
		IOCharacterAnimationController controller = player.AddComponent<IOCharacterAnimationController>();
		controller.mainCharacter = player;
		controller.idleAnimation = new AnimationClip { name = "idle" };
		controller.walkAnimation = new AnimationClip { name = "walk" };
		controller.runAnimation = new AnimationClip { name = "run" };
		controller.danceAnimation = new AnimationClip { name = "dance" };
		GameObject pit = Scene.Make("Pit", "Untagged", 12, 0, 0);
		pit.AddComponent<AudioSource>();
		pit.AddComponent<BoxCollider>().isTrigger = true;
		pit.AddComponent<IORestartTrigger>();
		Scene.Run(2);
		// Before any input, the controller settles on the idle clip.
		Assert.Equal("idle", animation.crossFadedTo);

		Host.Axis("Horizontal", 1);
		Scene.Run(50);
		Assert.InRange(player.transform.position.x, 5.5f, 6.5f);
		Assert.Equal(0, player.transform.position.y);
		Assert.Equal("run", animation.crossFadedTo);

		Host.Axis("Horizontal", 0.3f);
		Scene.Run(50);
		// At axis 0.3, fifty steps add only about 1.7 units, against about 6 at full axis, and the
		// walk clip replaces run.
		Assert.InRange(player.transform.position.x, 7.2f, 8.2f);
		Assert.Equal("walk", animation.crossFadedTo);

		Host.Axis("Horizontal", 0);
		// The first ten steps let the player come to rest; the next ten must not move it.
		Scene.Run(10);
		float standing = player.transform.position.x;
		Scene.Run(10);
		Assert.Equal(standing, player.transform.position.x);
		Assert.Equal("idle", animation.crossFadedTo);
		Assert.Equal(0, dataBank.numberOfFalls);

		Host.Axis("Horizontal", 1);
		Scene.Run(50);
		// Running on from about x 8 reaches the pit trigger at x 12; the restart puts the player
		// back between x 0 and 6, and the data bank counts one fall.
		Assert.InRange(player.transform.position.x, 0, 6);
		Assert.Equal(1, dataBank.numberOfFalls);
		Scene.NoExceptions();
	}
}
