// Stand-in for the Unity player loop and its static services (Time, Input, Application, PlayerPrefs,
// Debug). Host is what the Unity player does for a game: it holds the scenes of the build order and
// the objects in memory, runs one frame at a time (Awake, Start, FixedUpdate with the physics step,
// mouse events, Update, LateUpdate) and takes the player's input from its caller. No rendering.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		private static readonly List<Action> scenes = new List<Action>();
		private static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		private static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		private static int pendingLevel = -1;
		private static double fixedTime;

		/// <summary>What the scripts logged with Debug.Log and the exceptions they threw.</summary>
		public static readonly List<string> Log = new List<string>();

		/// <summary>Where PlayerPrefs.Save writes its key=value lines.</summary>
		public static string PrefsPath = "PlayerPrefs.txt";

		public static void AddScene(Action build) { scenes.Add(build); }

		public static void Reset()
		{
			foreach (GameObject go in objects.ToList())
				DestroyNow(go);
			objects.Clear();
			behaviours.Clear();
			scenes.Clear();
			destroyQueue.Clear();
			Log.Clear();
			pendingLevel = -1;
			fixedTime = 0;
			Application.loadedLevel = 0;
			Time.Reset();
			Input.Reset();
			Physics.Reset();
			PlayerPrefs.Reset();
			Random.generator = new System.Random(1);
		}

		public static void Mouse(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); }

		public static void MouseButton(int button, bool down) { Input.SetMouseButton(button, down); }

		public static void Axis(string name, float value) { Input.axes[name] = value; }

		public static void Key(KeyCode key, bool down)
		{
			if (down)
				Input.keys.Add(key);
			else
				Input.keys.Remove(key);
		}

		public static void Button(string name, bool down) { Input.SetButton(name, down); }

		public static void Touches(params Touch[] touches) { Input.touches = touches; }

		/// <summary>Sends OnApplicationQuit to every script, as the player quitting does.</summary>
		public static void Quit()
		{
			// Only OnApplicationQuit is sent here, and nothing is saved unless a script calls
			// PlayerPrefs.Save; Unity, by contrast, writes PlayerPrefs to disk as it quits.
			foreach (MonoBehaviour behaviour in behaviours.ToList())
				Send(behaviour, "OnApplicationQuit");
		}

		/// <summary>Runs one frame of dt unscaled seconds.</summary>
		public static void Frame(float dt = 0.02f)
		{
			Input.BeginFrame();
			if (pendingLevel >= 0)
				LoadLevelNow();
			Time.Advance(dt);
			foreach (MonoBehaviour behaviour in Live())
			{
				// Awake comes only here, in the next Frame after a script is added, and only on an
				// active object. Unity calls Awake inside AddComponent or the scene load, so in
				// this stub fields set just after AddComponent are already in place when Awake
				// runs.
				if (!behaviour.awoken && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.awoken = true;
					Send(behaviour, "Awake");
				}
			}
			foreach (MonoBehaviour behaviour in Live())
			{
				if (behaviour.awoken && !behaviour.started && Runs(behaviour))
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
			fixedTime += Time.deltaTime;
			while (fixedTime >= Time.fixedDeltaTime - 1e-6)
			{
				fixedTime -= Time.fixedDeltaTime;
				Time.inFixedUpdate = true;
				Each("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				Time.inFixedUpdate = false;
			}
			Physics.MouseEvents();
			Each("Update");
			Each("LateUpdate");
			foreach (KeyValuePair<Object, float> entry in destroyQueue.Where(e => e.Value <= Time.time).ToList())
			{
				destroyQueue.Remove(entry);
				DestroyNow(entry.Key);
			}
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static void Register(Component component)
		{
			if (component is MonoBehaviour)
				behaviours.Add((MonoBehaviour)component);
		}

		internal static IEnumerable<GameObject> ActiveObjects() { return objects.Where(go => go.activeInHierarchy).ToList(); }

		internal static void LoadLevel(int level) { pendingLevel = level; }

		internal static void ScheduleDestroy(Object obj, float delay) { destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay)); }

		private static void LoadLevelNow()
		{
			int level = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject go in objects.ToList())
			{
				GameObject root = go;
				while (root.transform.parent != null)
					root = root.transform.parent.gameObject;
				if (!root.keptOnLoad)
					DestroyNow(go);
			}
			Application.loadedLevel = level;
			Time.timeSinceLevelLoad = 0;
			scenes[level]();
		}

		private static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			obj.destroyed = true;
			GameObject go = obj as GameObject;
			if ((object)go != null)
			{
				foreach (Transform child in go.transform.children.ToList())
					DestroyNow(child.gameObject);
				foreach (Component component in go.components)
					component.destroyed = true;
				go.transform.parent = null;
				objects.Remove(go);
				behaviours.RemoveAll(b => b.gameObject == go);
			}
			else if (obj is Component)
			{
				((Component)obj).gameObject.components.Remove((Component)obj);
				behaviours.Remove(obj as MonoBehaviour);
			}
		}

		private static List<MonoBehaviour> Live() { return behaviours.Where(b => !b.destroyed).ToList(); }

		private static bool Runs(MonoBehaviour behaviour)
		{
			return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		private static void Each(string method)
		{
			foreach (MonoBehaviour behaviour in Live())
				if (behaviour.started && Runs(behaviour))
					Send(behaviour, method);
		}

		/// <summary>Sends a message to every running script on the object.</summary>
		internal static void SendToObject(GameObject go, string method, object argument)
		{
			foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToList())
				if (behaviour.awoken && Runs(behaviour))
					Send(behaviour, method, argument);
		}

		/// <summary>
		/// Calls the script's method of that name, public or private, with the argument where it takes
		/// one; an exception is logged and the loop goes on.
		/// </summary>
		private static void Send(MonoBehaviour behaviour, string method, object argument = null)
		{
			Type type = behaviour.GetType();
			string key = type.FullName + "." + method;
			MethodInfo info;
			if (!methods.TryGetValue(key, out info))
			{
				for (Type t = type; t != null && info == null; t = t.BaseType)
					info = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == method && m.GetParameters().Length <= 1);
				methods[key] = info;
			}
			if (info == null)
				return;
			try
			{
				info.Invoke(behaviour, info.GetParameters().Length == 0 ? null : new[] { argument });
			}
			catch (TargetInvocationException e)
			{
				Log.Add("Exception in " + type.Name + "." + method + ": " + e.InnerException);
			}
		}
	}

	public static class Time
	{
		private static float frameDeltaTime;
		internal static bool inFixedUpdate;

		public static float timeScale = 1;
		public static float time { get; private set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float realtimeSinceStartup { get; private set; }
		/// <summary>
		/// Fixed at 0.02 with no setter, while Unity lets scripts set fixedDeltaTime.
		/// </summary>
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float deltaTime { get { return inFixedUpdate ? fixedDeltaTime : frameDeltaTime; } }

		internal static void Advance(float dt)
		{
			realtimeSinceStartup += dt;
			frameDeltaTime = dt * timeScale;
			time += frameDeltaTime;
			timeSinceLevelLoad += frameDeltaTime;
		}

		internal static void Reset()
		{
			timeScale = 1;
			time = timeSinceLevelLoad = realtimeSinceStartup = frameDeltaTime = 0;
			inFixedUpdate = false;
		}
	}

	/// <summary>
	/// Only four keys exist in this stub; Unity's KeyCode covers the whole keyboard and mouse.
	/// </summary>
	public enum KeyCode
	{
		A = 97,
		Q = 113,
		X = 120,
		Z = 122
	}

	/// <summary>
	/// Only position and deltaPosition; Unity's Touch also carries fingerId, phase and more.
	/// </summary>
	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static Touch[] touches = new Touch[0];
		private static readonly bool[] mouseHeld = new bool[3];
		private static readonly bool[] mousePressed = new bool[3], mouseReleased = new bool[3];
		private static readonly bool[] mouseDownNow = new bool[3], mouseUpNow = new bool[3];
		private static readonly HashSet<string> buttonsReleased = new HashSet<string>(), buttonsUpNow = new HashSet<string>();

		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) { return touches[index]; }

		/// <summary>
		/// Returns the value the host set, unchanged; Unity eases keyboard axes toward that value
		/// over several frames.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }

		public static bool GetMouseButton(int button) { return mouseHeld[button]; }

		/// <summary>True in the first frame after the button went down.</summary>
		public static bool GetMouseButtonDown(int button) { return mouseDownNow[button]; }

		/// <summary>
		/// Internal here, so scripts cannot call it; Unity's GetMouseButtonUp is public.
		/// </summary>
		internal static bool GetMouseButtonUp(int button) { return mouseUpNow[button]; }

		/// <summary>True in the first frame after the button was let go.</summary>
		public static bool GetButtonUp(string buttonName) { return buttonsUpNow.Contains(buttonName); }

		internal static void SetMouseButton(int button, bool down)
		{
			if (down && !mouseHeld[button])
				mousePressed[button] = true;
			if (!down && mouseHeld[button])
				mouseReleased[button] = true;
			mouseHeld[button] = down;
		}

		internal static void SetButton(string name, bool down)
		{
			// A press is ignored and only a release is kept, for GetButtonUp; this stub has no
			// GetButton or GetButtonDown, which Unity has.
			if (!down)
				buttonsReleased.Add(name);
		}

		internal static void BeginFrame()
		{
			for (int i = 0; i < 3; i++)
			{
				mouseDownNow[i] = mousePressed[i];
				mouseUpNow[i] = mouseReleased[i];
				mousePressed[i] = mouseReleased[i] = false;
			}
			buttonsUpNow.Clear();
			buttonsUpNow.UnionWith(buttonsReleased);
			buttonsReleased.Clear();
		}

		internal static void Reset()
		{
			axes.Clear();
			keys.Clear();
			touches = new Touch[0];
			mousePosition = Vector3.zero;
			for (int i = 0; i < 3; i++)
				mouseHeld[i] = mousePressed[i] = mouseReleased[i] = mouseDownNow[i] = mouseUpNow[i] = false;
			buttonsReleased.Clear();
			buttonsUpNow.Clear();
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>The scene is loaded at the start of the next frame.</summary>
		public static void LoadLevel(int index) { Host.LoadLevel(index); }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Log.Add(message.ToString()); }
	}

	/// <summary>
	/// Integer preferences kept in memory and written as key=value lines to Host.PrefsPath by Save.
	/// </summary>
	public static class PlayerPrefs
	{
		/// <summary>
		/// Holds ints only, while Unity's PlayerPrefs also holds floats and strings.
		/// </summary>
		private static Dictionary<string, int> values;

		private static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(Host.PrefsPath))
						foreach (string line in File.ReadAllLines(Host.PrefsPath).Where(l => l.Contains("=")))
							values[line.Substring(0, line.LastIndexOf('='))] = int.Parse(line.Substring(line.LastIndexOf('=') + 1));
				}
				return values;
			}
		}

		public static int GetInt(string key)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value) { Values[key] = value; }

		/// <summary>Removes every key, from memory and from the file.</summary>
		public static void DeleteAll()
		{
			Values.Clear();
			File.Delete(Host.PrefsPath);
		}

		public static void Save() { File.WriteAllLines(Host.PrefsPath, Values.Select(v => v.Key + "=" + v.Value)); }

		internal static void Reset() { values = null; }
	}
}
