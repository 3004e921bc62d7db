/*
 * Boots the game through its three registered scenes and checks that progress is read from and
 * written to the PlayerPrefs file. AddScenes must run after Scene.Reset and before
 * Application.LoadLevel(0), because each builder runs only when its scene is loaded. The level
 * builder stores its Level in the static field for the tests to inspect.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ProgressTests
{
	/// <summary>
	/// Set by the scene-2 builder during loading, so it is null until that scene has been built.
	/// </summary>
	static Level level;

	/// <summary>The build order: boot scene, transition scene, then the level (scene 2).</summary>
	static void AddScenes()
	{
		Host.AddScene(() =>
		{
			Scene.Make("DataBank", "DataBank").AddComponent<IODataBank>().currentLevel = 2;
			Scene.Make("Initialization").AddComponent<IOInitialization>();
		});
		Host.AddScene(() => Scene.Make("Transition").AddComponent<IOTransitionLevel>());
		Host.AddScene(() =>
		{
			level = new Level();
			level.theGame.AddComponent<IOInitializeLevel>();
			level.theGame.AddComponent<IOSaveGameManager>();
			level.player.AddComponent<CharacterMotor>();
			level.player.AddComponent<IO2DPlatformController>();
			GameObject finish = Scene.Make("Level end", "Finish", -6, -3, 0);
			finish.AddComponent<AudioSource>();
			finish.AddComponent<BoxCollider>().isTrigger = true;
			IOHandleLevelEnd levelEnd = finish.AddComponent<IOHandleLevelEnd>();
			levelEnd.mainCharacter = level.player;
			levelEnd.characterModel = level.player;
		});
	}

	[Fact]
	public void BootLoadsTheDataBanksLevelKeepingTheDataBank()
	{
		Scene.Reset();
		AddScenes();
		Application.LoadLevel(0);
		Scene.Run(1);
		GameObject dataBank = GameObject.FindGameObjectWithTag("DataBank");
		Scene.Run(3);

		Assert.Equal(2, Application.loadedLevel);
		// Same instance as the one found in scene 0, so the data bank survives both scene loads
		// rather than being rebuilt.
		Assert.Same(dataBank, GameObject.FindGameObjectWithTag("DataBank"));
		Assert.Empty(Object.FindObjectsOfType(typeof(IOTransitionLevel)));
		// With the empty prefs file from Scene.Reset, the defaults are level 3 unlocked and
		// character 0.
		Assert.Equal(3, level.engine.lastUnlockedLevel);
		Assert.Equal(0, level.engine.character);

		// Scene 2 is the first level: its camera pans in slowly until the first click.
		Scene.Run(300);
		Assert.Equal(3, level.follow.smoothTime);
		Host.MouseButton(0, true);
		Scene.Release();
		Assert.Equal(0.3f, level.follow.smoothTime);
		Scene.NoExceptions();
	}

	[Fact]
	public void SavedProgressIsReadAndALevelEndSavesTheNextLevel()
	{
		Scene.Reset();
		File.WriteAllLines(Host.PrefsPath, new[] { "Last Unlocked Level=5", "Character=2" });
		AddScenes();
		Application.LoadLevel(0);
		Scene.Run(4);
		Assert.Equal(5, level.engine.lastUnlockedLevel);
		Assert.Equal(2, level.engine.character);

		Host.Axis("Horizontal", 1);
		Scene.Run(100);
		Assert.True(level.engine.levelEnded);
		Assert.Contains("Last Unlocked Level=5", File.ReadAllLines(Host.PrefsPath)); // an earlier level keeps what is unlocked

		level.engine.resetPlayerPrefs = true;
		Scene.Run(1);
		// The reset deletes the file, yet after Quit the same two lines are back, so the values
		// are still held in memory and are written on quit.
		Assert.False(File.Exists(Host.PrefsPath));
		Host.Quit();
		Assert.Equal(new[] { "Last Unlocked Level=5", "Character=2" }, File.ReadAllLines(Host.PrefsPath));
		Scene.NoExceptions();
	}
}
