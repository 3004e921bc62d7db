// Builds scenes as a scene file would hold them and plays them through the host's input only.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
	/// <summary>Empties the world and points PlayerPrefs at a fresh file.</summary>
	public static void Reset()
	{
		Host.Reset();
		Host.PrefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Path.GetRandomFileName());
	}

	public static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	public static void Run(int frames)
	{
		for (int i = 0; i < frames; i++)
			Host.Frame();
	}

	public static void NoExceptions()
	{
		Assert.DoesNotContain(Host.Log, line => line.StartsWith("Exception"));
	}

	public static Vector3 OnScreen(GameObject go) { return Camera.main.WorldToScreenPoint(go.transform.position); }

	/// <summary>Moves the mouse onto the object as the camera shows it and presses button 0.</summary>
	public static void Press(GameObject go)
	{
		Host.Mouse(OnScreen(go).x, OnScreen(go).y);
		Host.MouseButton(0, true);
		Run(1);
	}

	public static void Release()
	{
		Host.MouseButton(0, false);
		Run(1);
	}

	public static void Click(GameObject go)
	{
		Press(go);
		Release();
	}

	/// <summary>Clicks an on-screen button, which the HUD keeps 5 units in front of the camera.</summary>
	public static void Tap(GameObject button)
	{
		button.transform.position = Camera.main.transform.position + Camera.main.transform.forward * 5;
		Click(button);
	}

	/// <summary>Presses on the part, moves the mouse in steps to where the place shows on the screen, lets go.</summary>
	public static void Drag(GameObject part, GameObject place, int steps = 10)
	{
		Press(part);
		for (int i = 0; i < steps; i++)
		{
			Vector3 from = Input.mousePosition, to = OnScreen(place);
			Host.Mouse(from.x + (to.x - from.x) / (steps - i), from.y + (to.y - from.y) / (steps - i));
			Run(1);
		}
		Release();
	}

	public static GameObject Button(string name, float x, float y, float z)
	{
		GameObject button = Make(name, "Untagged", x, y, z);
		button.AddComponent<IOHandleButton>();
		button.AddComponent<BoxCollider>();
		return button;
	}

	public static bool Shown(GameObject go) { return go.GetComponent<Renderer>().enabled; }
}

/// <summary>
/// A level as the game's scenes hold it: TheGame with the engine, the camera with IOCameraFollow2 and
/// its view buttons and targets, and the Player. The camera starts on the wide-angle view, 20 units
/// in front of the parts' plane z 0.
/// </summary>
class Level
{
	public readonly GameObject theGame, mainCamera, wideAngleButton, inventoryButton, characterButton, wideAngleTarget, inventoryTarget, player;
	public readonly IOMainGameEngine3 engine;
	public readonly IOCameraFollow2 follow;
	public readonly AudioClip snap = new AudioClip { name = "snap" };

	public Level()
	{
		mainCamera = Scene.Make("Main Camera", "MainCamera", 0, 2, -20);
		Camera camera = mainCamera.AddComponent<Camera>();
		theGame = Scene.Make("TheGame", "TheGame");
		engine = theGame.AddComponent<IOMainGameEngine3>();
		engine.snapSound = snap;
		engine.mainCamera = camera;
		engine.wideAngleViewOffset = new Vector3(0, 2, -20);
		engine.inventoryCameraOffset = new Vector3(0, 0, -15);
		theGame.AddComponent<AudioSource>();
		follow = mainCamera.AddComponent<IOCameraFollow2>();
		follow.wideAngleTarget = wideAngleTarget = Scene.Make("Wide-angle target");
		follow.inventoryTarget = inventoryTarget = Scene.Make("Inventory target", "Untagged", 0, 10, 0);
		follow.cameraMovementRange = Scene.Make("Camera range");
		follow.cameraMovementRange.transform.localScale = new Vector3(100, 100, 100);
		follow.wideAngleViewButton = wideAngleButton = Scene.Button("Wide-angle view button", 0, 6, -12);
		follow.inventoryViewButton = inventoryButton = Scene.Button("Inventory view button", -3, 6, -12);
		follow.characterViewButton = characterButton = Scene.Button("Character view button", 3, 6, -12);
		mainCamera.AddComponent<IOSmoothLookAt>();
		mainCamera.AddComponent<IOSmoothLookAtAroundY>();
		player = Scene.Make("Player", "Player", -10, -3, 0);
		player.AddComponent<CharacterController>();
	}

	/// <summary>A part as the inventory holds it: dragged with the mouse, pulled home by the engine.</summary>
	public GameObject Part(string name, int layer, float x, float y = 0)
	{
		GameObject part = Scene.Make(name, "MovableObject", x, y);
		part.layer = layer;
		part.AddComponent<IOMovableObjectProperties2>();
		part.AddComponent<IOMoveWithMouse>().objectToBeMoved = part;
		part.AddComponent<Rigidbody>();
		part.AddComponent<BoxCollider>();
		part.AddComponent<MeshRenderer>();
		return part;
	}

	public GameObject Slot(string name, int layer, float x, float y = 0)
	{
		GameObject slot = Scene.Make(name, "TargetObject", x, y);
		slot.layer = layer;
		slot.AddComponent<IOTargetObjectProperties2>();
		slot.AddComponent<MeshRenderer>();
		return slot;
	}
}
