// The start: does the Unity player's part through the engine stand-in (stubs/UnityEngine) and no more.
// It registers the build order's scenes, built in code as the scene files would hold them, loads scene
// 0, plays the level as a user would through the host's input only, and prints what the game does.
using System;
using System.IO;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Set when LevelScene builds scene 2 inside a Host.Frame, so Main reads them only after scene
	/// 2 has loaded; a later reload of that scene would point them at the new objects.
	/// </summary>
	static GameObject part, slot, drivenGear, player, characterButton, finish, theGame, mainCamera;
	/// <summary>
	/// How many Host.Log entries Run has already printed, so each entry is echoed once.
	/// </summary>
	static int logged;

	static void Main()
	{
		// PlayerPrefs reads this file on its first access and then keeps the values in memory, so
		// the file must be written before any script reads a preference.
		Host.PrefsPath = "PlayerPrefs.txt";
		// A player who picked character 1 earlier and has no levels finished yet.
		File.WriteAllText(Host.PrefsPath, "Character=1\n");
		// Scene indices follow the order of AddScene: 0 is the boot scene, 1 the transition, 2 the
		// level.
		Host.AddScene(BootScene);
		Host.AddScene(TransitionScene);
		Host.AddScene(LevelScene);

		// Only marks scene 0 as pending; it is built at the start of the next Host.Frame.
		Application.LoadLevel(0);
		// level starts at -1 so the load of scene 0 is printed too; the loop runs one frame at a
		// time and ends only once some script has loaded scene 2.
		for (int level = -1; level != 2; )
		{
			Run(1);
			if (Application.loadedLevel != level)
				Console.WriteLine("scene " + (level = Application.loadedLevel) + " loaded");
		}
		IOMainGameEngine3 engine = theGame.GetComponent<IOMainGameEngine3>();
		Console.WriteLine("progress read: last unlocked level " + engine.lastUnlockedLevel + ", character " + engine.character);
		Run(10);

		// Drag the part with the mouse toward the slot as it shows on the screen, then let go.
		Host.Mouse(Camera.main.WorldToScreenPoint(part.transform.position).x, Camera.main.WorldToScreenPoint(part.transform.position).y);
		// The press is picked up by the next frame's Input.BeginFrame, so GetMouseButtonDown is
		// true during exactly one Run(1).
		Host.MouseButton(0, true);
		Run(1);
		// At most 30 moves; the loop stops early once the slot reports the part snapped.
		for (int i = 1; i <= 30 && !slot.GetComponent<IOTargetObjectProperties2>().movableObjectSnappedIntoTargetPos; i++)
		{
			Vector3 from = Input.mousePosition, to = Camera.main.WorldToScreenPoint(slot.transform.position);
			// Each step covers 1/(31 - i) of what is left, which gives equal steps: for 300 px, i
			// = 1 moves 10 px and leaves 290, then i = 2 moves 290/29 = 10 px again; at i = 30 the
			// divisor is 1 and the cursor lands on the slot, whose screen point is recomputed each
			// step in case the camera moved.
			Host.Mouse(from.x + (to.x - from.x) / (31 - i), from.y + (to.y - from.y) / (31 - i));
			Run(1);
		}
		// Two frames with the button still held, then the release, then two more frames so the
		// release is seen.
		Run(2);
		Host.MouseButton(0, false);
		Run(2);
		// playedOneShots counts each PlayOneShot call on TheGame's AudioSource, whatever clip it
		// played.
		Console.WriteLine("part snapped: slot shown " + slot.GetComponent<MeshRenderer>().enabled + ", part shown " + part.GetComponent<MeshRenderer>().enabled
			+ ", snap sounds played " + theGame.GetComponent<AudioSource>().playedOneShots.Count);
		PrintCamera();
		// 50 frames of 0.02 s, one second, for the motor gear to spin the driven gear up.
		Run(50);
		Console.WriteLine("driven gear turning at " + drivenGear.GetComponent<Rigidbody>().angularVelocity.z.ToString("F2") + " rad/s about z, angle " + drivenGear.transform.eulerAngles.z.ToString("F0"));

		// Press the character view button.
		Vector3 button = Camera.main.WorldToScreenPoint(characterButton.transform.position);
		Host.Mouse(button.x, button.y);
		Host.MouseButton(0, true);
		Run(1);
		Host.MouseButton(0, false);
		// 30 frames, 0.6 s, for the camera to move toward the character view.
		Run(30);
		PrintCamera();

		// Hold the Horizontal axis until the character reaches the level's end.
		Host.Axis("Horizontal", 1);
		// Up to 10 printed seconds of 50 frames each; with the axis at 1 the CharacterMotor moves
		// 6 units a second, so from x -10 the character gains about 6 per print, and both loops
		// stop once the level has ended.
		for (int second = 0; second < 10 && !engine.levelEnded; second++)
		{
			Console.WriteLine("character at x " + player.transform.position.x.ToString("F1"));
			for (int i = 0; i < 50 && !engine.levelEnded; i++)
				Run(1);
		}
		Host.Axis("Horizontal", 0);
		Run(10);
		// clip stays null unless a script on the level end has set it, hence the none case.
		AudioClip track = finish.GetComponent<AudioSource>().clip;
		Console.WriteLine("level ended: " + engine.levelEnded + ", character at x " + player.transform.position.x.ToString("F1")
			+ ", dance track " + (track != null ? track.name : "none") + ", last unlocked level " + engine.lastUnlockedLevel);
		// Quit comes before the file is read so that any OnApplicationQuit handler that saves
		// PlayerPrefs has already written it.
		Host.Quit();
		Console.WriteLine("PlayerPrefs file: " + string.Join(", ", File.ReadAllLines(Host.PrefsPath)));
		// Host.Log also holds Debug.Log lines, so this count includes those.
		Console.WriteLine("exceptions logged: " + Host.Log.Count);
	}

	/// <summary>
	/// Each frame uses Host.Frame's default 0.02 s; log entries added during that frame are printed
	/// after it.
	/// </summary>
	static void Run(int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			Host.Frame();
			for (; logged < Host.Log.Count; logged++)
				Console.WriteLine("logged: " + Host.Log[logged]);
		}
	}

	static void PrintCamera()
	{
		IOCameraFollow2 follow = mainCamera.GetComponent<IOCameraFollow2>();
		IOMainGameEngine3 engine = theGame.GetComponent<IOMainGameEngine3>();
		// characterMode wins over inventoryMode; with neither set the view is wide-angle.
		string view = engine.characterMode ? "character" : engine.inventoryMode ? "inventory" : "wide-angle";
		Console.WriteLine("camera: " + view + " view, target " + follow.target.name + ", camera at " + mainCamera.transform.position);
	}

	static GameObject Make(string name, string tag, Vector3 position)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = position;
		return go;
	}

	static void BootScene()
	{
		// IODataBank's Awake reads PlayerPrefs: Character is 1 from the file written in Main, and
		// Last Unlocked Level is 0 because the file has no such key.
		Make("DataBank", "DataBank", Vector3.zero).AddComponent<IODataBank>().currentLevel = 2;
		Make("Initialization", "Untagged", Vector3.zero).AddComponent<IOInitialization>();
	}

	static void TransitionScene()
	{
		Make("Transition", "Untagged", Vector3.zero).AddComponent<IOTransitionLevel>();
	}

	static void LevelScene()
	{
		// The camera starts at (0, 2, -20), the wide-angle target at the origin plus
		// wideAngleViewOffset.
		mainCamera = Make("Main Camera", "MainCamera", new Vector3(0, 2, -20));
		Camera camera = mainCamera.AddComponent<Camera>();

		theGame = Make("TheGame", "TheGame", Vector3.zero);
		IOMainGameEngine3 engine = theGame.AddComponent<IOMainGameEngine3>();
		engine.snapSound = new AudioClip { name = "snap" };
		engine.mainCamera = camera;
		engine.wideAngleViewOffset = new Vector3(0, 2, -20);
		engine.inventoryCameraOffset = new Vector3(0, 0, -15);
		theGame.AddComponent<AudioSource>();
		theGame.AddComponent<IOInitializeLevel>();
		theGame.AddComponent<IOSaveGameManager>();

		IOCameraFollow2 follow = mainCamera.AddComponent<IOCameraFollow2>();
		follow.wideAngleTarget = Make("Wide-angle target", "Untagged", Vector3.zero);
		follow.inventoryTarget = Make("Inventory target", "Untagged", new Vector3(0, 10, 0));
		follow.cameraMovementRange = Make("Camera range", "Untagged", Vector3.zero);
		follow.cameraMovementRange.transform.localScale = new Vector3(100, 100, 100);
		// Buttons at z -12 sit 8 units in front of the camera's start at z -20, so
		// WorldToScreenPoint gives them a positive depth.
		follow.wideAngleViewButton = Button("Wide-angle view button", new Vector3(0, 6, -12));
		follow.inventoryViewButton = Button("Inventory view button", new Vector3(-3, 6, -12));
		follow.characterViewButton = characterButton = Button("Character view button", new Vector3(3, 6, -12));
		mainCamera.AddComponent<IOSmoothLookAt>();
		mainCamera.AddComponent<IOSmoothLookAtAroundY>();

		// One part and its slot, on layer 8.
		part = Make("Gear part", "MovableObject", new Vector3(-4, 0, 0));
		part.layer = 8;
		part.AddComponent<IOMovableObjectProperties2>();
		// The part is its own objectToBeMoved, so dragging it moves this same object.
		part.AddComponent<IOMoveWithMouse>().objectToBeMoved = part;
		part.AddComponent<Rigidbody>();
		part.AddComponent<BoxCollider>();
		part.AddComponent<MeshRenderer>();
		slot = Make("Gear slot", "TargetObject", new Vector3(4, 0, 0));
		slot.layer = 8;
		slot.AddComponent<IOTargetObjectProperties2>();
		slot.AddComponent<MeshRenderer>();

		// A motor gear and the gear it drives in the opposite sense.
		GameObject motorGear = Make("Motor gear", "Untagged", new Vector3(8, 4, 2));
		motorGear.AddComponent<Rigidbody>();
		motorGear.AddComponent<RigidBodyRotate>().torque = new Vector3(0, 0, 2);
		drivenGear = Make("Driven gear", "Untagged", new Vector3(10, 4, 2));
		drivenGear.AddComponent<Rigidbody>();
		// The driven gear follows the motor gear, whose RigidBodyRotate applies a torque of 2
		// about z.
		drivenGear.AddComponent<IORotationTransferNegative>().masterObject = motorGear;

		// Player and level end are both at y -3, 20 units apart along x, the only axis
		// IO2DPlatformController feeds to the motor.
		player = Make("Player", "Player", new Vector3(-10, -3, 0));
		player.AddComponent<CharacterMotor>();
		player.AddComponent<IO2DPlatformController>();
		player.AddComponent<IO2DPlatformControllerBridge>();
		player.AddComponent<CharacterController>();

		finish = Make("Level end", "Finish", new Vector3(10, -3, 0));
		IOHandleLevelEnd levelEnd = finish.AddComponent<IOHandleLevelEnd>();
		// The same object serves as both the character and its model.
		levelEnd.mainCharacter = player;
		levelEnd.characterModel = player;
		levelEnd.maleDanceTrack = new AudioClip { name = "male dance" };
		levelEnd.femaleDanceTrack = new AudioClip { name = "female dance" };
		finish.AddComponent<AudioSource>();
		finish.AddComponent<BoxCollider>().isTrigger = true;
	}

	static GameObject Button(string name, Vector3 position)
	{
		GameObject button = Make(name, "Untagged", position);
		button.AddComponent<IOHandleButton>();
		button.AddComponent<BoxCollider>();
		return button;
	}
}
