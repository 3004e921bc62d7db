/*
 * Loads a fourth-level scene through the build order and checks what reaching the level end does:
 * the dance clip, the track chosen by the saved character, the model's yaw, the saved unlock and
 * the camera's final place. A second case checks that a plain rigid body crossing the end changes
 * nothing, and that character 2 gets the female track. A third case checks the game-end music and
 * an animation switch timed in real seconds while play is paused.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class LevelEndTests
{
	/// <summary>
	/// These clips are shared so the tests can check, by reference, which track the end handler
	/// gave its AudioSource.
	/// </summary>
	static readonly AudioClip male = new AudioClip { name = "male dance" }, female = new AudioClip { name = "female dance" };

	/// <summary>Level 4 as the build order holds it, the character chosen in the saved prefs.</summary>
	static Level LoadLevel4(string prefs, out GameObject finish, out GameObject model)
	{
		File.WriteAllText(Host.PrefsPath, prefs);
		Level level = null;
		GameObject end = null, body = null;
		// Four empty scenes fill build indices 0 to 3, so the scene added next is index 4.
		for (int i = 0; i < 4; i++)
			Host.AddScene(() => { });
		// The builder runs only when the level loads, so it hands its objects out through captured
		// locals, which are copied to the out parameters after the load.
		Host.AddScene(() =>
		{
			level = new Level();
			Scene.Make("DataBank", "DataBank").AddComponent<IODataBank>();
			level.theGame.AddComponent<IOInitializeLevel>();
			level.theGame.AddComponent<IOSaveGameManager>();
			level.player.AddComponent<CharacterMotor>();
			level.player.AddComponent<IO2DPlatformController>();
			level.player.AddComponent<IO2DPlatformControllerBridge>();
			body = Scene.Make("Character model", "Untagged", -10, -3, 0);
			body.AddComponent<Animation>();
			IOCharacterAnimationController animator = body.AddComponent<IOCharacterAnimationController>();
			animator.mainCharacter = level.player;
			animator.idleAnimation = new AnimationClip { name = "idle" };
			animator.walkAnimation = new AnimationClip { name = "walk" };
			animator.runAnimation = new AnimationClip { name = "run" };
			animator.danceAnimation = new AnimationClip { name = "dance" };
			// The finish trigger at (-4, -3, 0) is the exact place the player is later held at.
			end = Scene.Make("Level end", "Finish", -4, -3, 0);
			end.AddComponent<AudioSource>();
			end.AddComponent<BoxCollider>().isTrigger = true;
			IOHandleLevelEnd handler = end.AddComponent<IOHandleLevelEnd>();
			handler.mainCharacter = level.player;
			handler.characterModel = body;
			handler.maleDanceTrack = male;
			handler.femaleDanceTrack = female;
		});
		Application.LoadLevel(4);
		// Three steps let the loaded level read the prefs and start up before the caller checks
		// it.
		Scene.Run(3);
		finish = end;
		model = body;
		return level;
	}

	[Fact]
	public void WalkingIntoTheFinishEndsTheLevelWithADanceAndSavesTheNextLevel()
	{
		Scene.Reset();
		Level level = LoadLevel4("Character=1\n", out GameObject finish, out GameObject model);
		Assert.Equal(1, level.engine.character);
		// Before the end is reached, lastUnlockedLevel reads 3; reaching the end raises it to 5
		// and writes it to the prefs file, next to the unchanged character line.
		Assert.Equal(3, level.engine.lastUnlockedLevel);
		Assert.Equal("idle", model.GetComponent<Animation>().crossFadedTo);

		Host.Axis("Horizontal", 1);
		Scene.Run(10);
		Assert.Equal("run", model.GetComponent<Animation>().crossFadedTo);
		Assert.False(level.engine.levelEnded);
		Scene.Run(40);
		Assert.True(level.engine.levelEnded);
		// Once the level ends, the player is held exactly at the finish position and is still
		// there a hundred steps later.
		Assert.Equal(finish.transform.position, level.player.transform.position);
		Assert.Equal("dance", model.GetComponent<Animation>().crossFadedTo);
		Assert.Same(male, finish.GetComponent<AudioSource>().clip);
		Assert.True(finish.GetComponent<AudioSource>().isPlaying);
		// Character 1 turns the model to a yaw of 135 degrees; character 2 turns it to 180.
		Assert.Equal(135, model.transform.eulerAngles.y, 2);
		Assert.False(level.follow.enabled);
		Assert.Equal(5, level.engine.lastUnlockedLevel);
		Assert.Contains("Last Unlocked Level=5", File.ReadAllLines(Host.PrefsPath));
		Assert.Contains("Character=1", File.ReadAllLines(Host.PrefsPath));

		Scene.Run(100);
		Assert.Equal(finish.transform.position, level.player.transform.position);
		Vector3 camera = level.mainCamera.transform.position;
		// With the finish at (-4, -3, 0), the camera settles at an offset of (0, 4, -5), that is
		// at (-4, 1, -5).
		Assert.True((camera - new Vector3(-4, 1, -5)).magnitude < 0.05f, camera.ToString());
		Scene.NoExceptions();
	}

	[Fact]
	public void OnlyThePlayerEndsTheLevelAndCharacter2DancesToTheFemaleTrack()
	{
		Scene.Reset();
		Level level = LoadLevel4("Character=2\n", out GameObject finish, out GameObject model);
		GameObject marble = Scene.Make("Marble", "Untagged", -6, -3, 0);
		marble.AddComponent<BoxCollider>();
		// The marble starts two units left of the finish and rolls through it at 5 units a second.
		marble.AddComponent<Rigidbody>().velocity = new Vector3(5, 0, 0);
		Scene.Run(60);
		// The marble is past the finish, yet the level has not ended and no track plays, since
		// only the player counts.
		Assert.True(marble.transform.position.x > -3);
		Assert.False(level.engine.levelEnded);
		Assert.False(finish.GetComponent<AudioSource>().isPlaying);

		Host.Axis("Horizontal", 1);
		Scene.Run(60);
		Assert.True(level.engine.levelEnded);
		Assert.Same(female, finish.GetComponent<AudioSource>().clip);
		Assert.Equal(180, model.transform.eulerAngles.y, 2);
		Assert.Contains("Character=2", File.ReadAllLines(Host.PrefsPath));
		Scene.NoExceptions();
	}

	[Fact]
	public void AtTheGameEndTheThemePlaysAndTheCharacterSwitchesClipsAfterTwoRealSeconds()
	{
		Scene.Reset();
		File.WriteAllText(Host.PrefsPath, "Character=1\n");
		Level level = new Level();
		level.engine.gameEnded = true;
		level.engine.pauseMode = true; // time stands still: the switch must count real seconds
		level.theGame.AddComponent<IOInitializeLevel>();
		Scene.Make("DataBank", "DataBank").AddComponent<IODataBank>();
		// Here the podium carries the Finish tag.
		Scene.Make("Podium", "Finish", 2, -3, 0);
		GameObject music = Scene.Make("Music");
		AudioSource source = music.AddComponent<AudioSource>();
		// The music source starts disabled; after start-up it must be enabled and playing the
		// theme.
		source.enabled = false;
		AudioClip theme = new AudioClip { name = "theme" };
		music.AddComponent<IOGameEndMusic>().theme = theme;
		GameObject hero = Scene.Make("Hero");
		hero.AddComponent<Animation>();
		IOGameEndCharacterAnimationController animator = hero.AddComponent<IOGameEndCharacterAnimationController>();
		animator.idleAnimation = new AnimationClip { name = "idle" };
		animator.gameEndAnimation1 = new AnimationClip { name = "cheer" };
		animator.gameEndAnimation2 = new AnimationClip { name = "bow" };
		Scene.Run(5);
		Assert.True(source.enabled);
		Assert.True(source.isPlaying);
		Assert.Same(theme, source.clip);
		Assert.Equal("idle", hero.GetComponent<Animation>().crossFadedTo);

		animator.active = true; // nothing in src sets it
		// The checks bracket two real seconds after active is set: cheer is still showing at 95
		// steps and bow at 103, which at 0.02 s a step is 1.9 s and 2.06 s, while Time.time stays
		// under 0.05.
		Scene.Run(2);
		Assert.Equal("cheer", hero.GetComponent<Animation>().crossFadedTo);
		Scene.Run(93);
		Assert.Equal("cheer", hero.GetComponent<Animation>().crossFadedTo);
		Scene.Run(8);
		Assert.Equal("bow", hero.GetComponent<Animation>().crossFadedTo);
		Assert.True(Time.time < 0.05f);
		Scene.NoExceptions();
	}
}
