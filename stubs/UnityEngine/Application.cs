// Stand-in for the Unity engine: Application, AsyncOperation, Screen, Input, Debug,
// PlayerPrefs and Resources.
// Application.LoadLevel destroys the objects not kept by DontDestroyOnLoad and hands the
// scene name to EngineLoop.SceneLoader (the start builds the scene). Input is settable
// static state. Debug writes to standard output. PlayerPrefs live in memory and, when
// PlayerPrefs.FilePath is set, in a JSON file. Resources.Load asks Resources.Provider, or
// makes a blank asset of the asked type.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string dataPath = Path.Combine(AppContext.BaseDirectory, "Data");
		public static string persistentDataPath = Path.Combine(AppContext.BaseDirectory, "PersistentData");
		public static bool isEditor;
		public static bool isPlaying = true;
		public static bool runInBackground;
		public static int targetFrameRate = -1;
		public static string loadedLevelName = string.Empty;
		public static List<string> openedURLs = new List<string>();

		public static void LoadLevel(string name)
		{
			EngineLoop.LoadLevel(name);
		}

		// The load waits until allowSceneActivation is true, then happens at the end of a frame.
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			op.levelName = name;
			EngineLoop.pendingAsync = op;
			return op;
		}

		public static void OpenURL(string url)
		{
			openedURLs.Add(url);
			Debug.Log("Application.OpenURL: " + url);
		}

		public static bool CanStreamedLevelBeLoaded(string levelName) { return true; }
		public static bool CanStreamedLevelBeLoaded(int levelIndex) { return true; }
		public static float GetStreamProgressForLevel(string levelName) { return 1f; }
		public static float GetStreamProgressForLevel(int levelIndex) { return 1f; }

		public static void Quit()
		{
			Debug.Log("Application.Quit");
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string levelName;
		public bool isDone;
		public bool allowSceneActivation = true;
		public int priority;

		public float progress { get { return isDone ? 1f : 0.9f; } }
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
		public static float dpi = 96f;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public float deltaTime;
		public int tapCount;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53,
		Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
		Keypad0 = 256, Keypad1 = 257, Keypad2 = 258, Keypad3 = 259, Keypad4 = 260,
		Keypad5 = 261, KeypadEnter = 271,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
		Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
	}

	// Input is set from outside (the start or a test) and read by the game during frames.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static List<Touch> touches = new List<Touch>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool[] mouseButtons = new bool[3];
		static bool[] mouseBefore = new bool[3];
		static HashSet<KeyCode> pressedNext = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
		static Queue<KeyCode> keyEvents = new Queue<KeyCode>();

		// The key is down during the next frame (GetKeyDown, and an OnGUI KeyDown event), then up.
		public static void PressKey(KeyCode key)
		{
			pressedNext.Add(key);
			keyEvents.Enqueue(key);
		}

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKey(KeyCode key) { return pressed.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
		public static bool GetMouseButton(int button) { return mouseButtons[button]; }
		public static bool GetMouseButtonDown(int button) { return mouseButtons[button] && !mouseBefore[button]; }
		public static bool GetMouseButtonUp(int button) { return !mouseButtons[button] && mouseBefore[button]; }

		public static float GetAxis(string axisName)
		{
			float v;
			return axes.TryGetValue(axisName, out v) ? v : 0f;
		}

		internal static void BeginFrame()
		{
			pressed = pressedNext;
			pressedNext = new HashSet<KeyCode>();
		}

		internal static Event TakeKeyEvent()
		{
			if (keyEvents.Count == 0)
				return null;
			Event e = new Event(EventType.KeyDown);
			e.keyCode = keyEvents.Dequeue();
			return e;
		}

		internal static void EndFrame()
		{
			pressed.Clear();
			Array.Copy(mouseButtons, mouseBefore, mouseButtons.Length);
		}

		internal static void Reset()
		{
			mousePosition = Vector3.zero;
			touches.Clear();
			axes.Clear();
			mouseButtons = new bool[3];
			mouseBefore = new bool[3];
			pressed.Clear();
			pressedNext.Clear();
			keyEvents.Clear();
		}
	}

	public static class Debug
	{
		// Where log lines go (standard output by default).
		public static Action<string> Output = Console.WriteLine;
		public static bool isDebugBuild = true;

		public static void Log(object message) { Output(message == null ? "Null" : message.ToString()); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Output("Warning: " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Output("Error: " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception exception) { Output("Exception: " + exception); }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0f) { }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs = new Dictionary<string, string>();
		static string filePath;

		// File the preferences are kept in (JSON); null keeps them in memory only.
		// Setting it loads the file when it exists.
		public static string FilePath {
			get { return filePath; }
			set {
				filePath = value;
				prefs = new Dictionary<string, string>();
				if (value != null && File.Exists(value))
					prefs = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(value)) ?? prefs;
			}
		}

		// Values are kept with their kind: "s:text", "i:12", "f:1.5".
		static string Get(string key, char kind)
		{
			string v;
			if (prefs.TryGetValue(key, out v) && v.Length >= 2 && v[0] == kind)
				return v.Substring(2);
			return null;
		}

		static void Set(string key, char kind, string value)
		{
			prefs[key] = kind + ":" + value;
			Save();
		}

		public static string GetString(string key, string defaultValue = "") { return Get(key, 's') ?? defaultValue; }
		public static void SetString(string key, string value) { Set(key, 's', value ?? string.Empty); }

		public static int GetInt(string key, int defaultValue = 0)
		{
			string v = Get(key, 'i');
			return v == null ? defaultValue : int.Parse(v, System.Globalization.CultureInfo.InvariantCulture);
		}
		public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			string v = Get(key, 'f');
			return v == null ? defaultValue : float.Parse(v, System.Globalization.CultureInfo.InvariantCulture);
		}
		public static void SetFloat(string key, float value) { Set(key, 'f', value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }

		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { prefs.Remove(key); Save(); }
		public static void DeleteAll() { prefs.Clear(); Save(); }

		public static void Save()
		{
			if (filePath != null)
				File.WriteAllText(filePath, JsonSerializer.Serialize(prefs, new JsonSerializerOptions { WriteIndented = true }));
		}
	}

	public static class Resources
	{
		static Func<string, Type, Object> provider;
		static Dictionary<string, Object> cache = new Dictionary<string, Object>();

		// Builds what Resources.Load(path, type) returns (type is null for the untyped Load);
		// when set, its answer (null too) is final. Returned GameObjects become assets (prefabs).
		public static Func<string, Type, Object> Provider {
			get { return provider; }
			set { provider = value; cache.Clear(); }
		}

		public static Object Load(string path)
		{
			return Load(path, null);
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = path + "|" + (systemTypeInstance == null ? string.Empty : systemTypeInstance.FullName);
			Object o;
			if (cache.TryGetValue(key, out o) && o)
				return o;
			o = provider != null ? provider(path, systemTypeInstance) : Blank(path, systemTypeInstance);
			if (o is GameObject)
				EngineLoop.MakeAsset((GameObject)o);
			else if (o is Component)
				EngineLoop.MakeAsset(((Component)o).gameObject);
			if (o)
				cache[key] = o;
			return o;
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		// A blank asset named after the path's last part: a GameObject when no type (or
		// GameObject) is asked, else an object of the asked type.
		public static Object Blank(string path, Type type)
		{
			string name = path == null ? string.Empty : path.Substring(path.LastIndexOf('/') + 1);
			if (type == null || type == typeof(Object) || type == typeof(GameObject))
				return EngineLoop.NewPrefab(name);
			if (typeof(Component).IsAssignableFrom(type)) {
				GameObject go = EngineLoop.NewPrefab(name);
				return go.GetComponent(type) ?? go.AddComponent(type);
			}
			if (type == typeof(Texture))
				type = typeof(Texture2D);
			if (!typeof(Object).IsAssignableFrom(type) || type.IsAbstract)
				return null;
			Object o = (Object)Activator.CreateInstance(type, true);
			o.name = name;
			return o;
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			op.isDone = true;
			return op;
		}

		internal static void ClearCache()
		{
			cache.Clear();
		}
	}
}
