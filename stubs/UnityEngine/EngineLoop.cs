// Stand-in for the Unity engine: the frame loop (EngineLoop, stand-in only) and Time.
// EngineLoop keeps the scene's objects and behaviours and runs one frame per Step():
// Start (once; an IEnumerator Start runs as a coroutine), FixedUpdate, Update, coroutines,
// LateUpdate, OnGUI (recorded by GUIRecord), end-of-frame coroutines, the objects given to
// Destroy during the frame (or between frames), then any level load asked for. Time is
// simulated: each Step advances Time.time by FrameTime * Time.timeScale.
// Messages are found by reflection, private or public, in the class or its bases.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		// Unscaled length of one simulated frame, in seconds.
		public static float FrameTime = 1f / 30f;
		// Application.LoadLevel hands the scene name here; the start builds the scene.
		public static Action<string> SceneLoader;
		// Exceptions thrown by game messages and coroutines (Unity logs them and goes on).
		public static List<Exception> Errors = new List<Exception>();
		// When true, such exceptions are thrown to the caller of Step() instead.
		public static bool ThrowErrors;

		static List<GameObject> objects = new List<GameObject>();
		static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<KeyValuePair<Object, float>> laterDestroys = new List<KeyValuePair<Object, float>>();
		static List<Object> frameDestroys = new List<Object>();
		static Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
		static bool inFrame, endPhase;
		static string pendingLevel;
		internal static AsyncOperation pendingAsync;

		public static bool InFrame { get { return inFrame; } }

		internal static void Register(GameObject go)
		{
			if (!objects.Contains(go))
				objects.Add(go);
			foreach (Component c in go.components)
				if (c is MonoBehaviour)
					RegisterBehaviour((MonoBehaviour)c);
		}

		internal static void Unregister(GameObject go)
		{
			objects.Remove(go);
		}

		internal static void RegisterBehaviour(MonoBehaviour b)
		{
			if (!behaviours.Contains(b))
				behaviours.Add(b);
		}

		// Live scene objects (children included), in creation order.
		public static List<GameObject> SceneObjects()
		{
			objects.RemoveAll(delegate(GameObject g) { return g.destroyed; });
			return new List<GameObject>(objects);
		}

		// Takes a GameObject (and its children) out of the scene: it becomes an asset, like a
		// prefab: not found by Find, no messages; Instantiate makes live copies of it.
		public static GameObject MakeAsset(GameObject go)
		{
			if (go != null && go.inScene)
				go.SetInScene(false);
			return go;
		}

		// A blank prefab (asset) to which components can be added without Awake being called.
		public static GameObject NewPrefab(string name)
		{
			return MakeAsset(new GameObject(name));
		}

		internal static void DestroyLater(Object obj, float when)
		{
			laterDestroys.Add(new KeyValuePair<Object, float>(obj, when));
		}

		internal static void DestroyAtFrameEnd(Object obj)
		{
			frameDestroys.Add(obj);
		}

		// Destroys what Destroy was given (OnDestroy may give more).
		static void DestroyPending()
		{
			while (frameDestroys.Count > 0) {
				Object obj = frameDestroys[0];
				frameDestroys.RemoveAt(0);
				Object.DestroyImmediate(obj);
			}
		}

		// ---- the frame ----

		public static void Step()
		{
			inFrame = true;
			try {
				Time.frameCount++;
				Time.unscaledDeltaTime = FrameTime;
				Time.deltaTime = FrameTime * Time.timeScale;
				Time.time += Time.deltaTime;
				Time.timeSinceLevelLoad += Time.deltaTime;
				// Advances by the simulated frame length in this stub, not by wall-clock time as
				// Unity's realtimeSinceStartup does.
				Time.realtimeSinceStartup += FrameTime;
				Input.BeginFrame();

				for (int i = 0; i < laterDestroys.Count; i++)
					if (laterDestroys[i].Value <= Time.time) {
						Object.DestroyImmediate(laterDestroys[i].Key);
						laterDestroys.RemoveAt(i--);
					}

				behaviours.RemoveAll(delegate(MonoBehaviour b) { return b.destroyed; });
				MonoBehaviour[] now = behaviours.ToArray();
				foreach (MonoBehaviour b in now)
					if (Runs(b) && !b.started) {
						b.started = true;
						object r = Call(b, "Start");
						if (r is IEnumerator)
							StartCoroutine(b, (IEnumerator)r);
					}
				// FixedUpdate runs exactly once per frame here, whatever fixedDeltaTime is. Unity
				// runs it zero or more times per frame to keep a fixed step.
				foreach (MonoBehaviour b in now)
					if (Runs(b) && b.started)
						Call(b, "FixedUpdate");
				foreach (MonoBehaviour b in now)
					if (Runs(b) && b.started)
						Call(b, "Update");
				RunCoroutines(false);
				foreach (MonoBehaviour b in now)
					if (Runs(b) && b.started)
						Call(b, "LateUpdate");

				GUIRecord.BeginFrame();
				Event keyEvent = Input.TakeKeyEvent();
				now = behaviours.ToArray();
				if (keyEvent != null) {
					Event.current = keyEvent;
					GUIRecord.passive = true;
					foreach (MonoBehaviour b in now)
						if (Runs(b))
							Call(b, "OnGUI");
					GUIRecord.passive = false;
				}
				// In this stub only key and Repaint events reach OnGUI. Unity also sends a Layout
				// event before each.
				Event.current = new Event(EventType.Repaint);
				foreach (MonoBehaviour b in now)
					if (Runs(b))
						Call(b, "OnGUI");
				GUIRecord.EndFrame();

				endPhase = true;
				RunCoroutines(true);
				Input.EndFrame();
				DestroyPending();
			} finally {
				inFrame = false;
				endPhase = false;
			}
			if (pendingAsync != null && pendingAsync.allowSceneActivation) {
				AsyncOperation op = pendingAsync;
				pendingAsync = null;
				LoadLevelNow(op.levelName);
				op.isDone = true;
			}
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevelNow(level);
			}
		}

		public static void Step(int frames)
		{
			for (int i = 0; i < frames; i++)
				Step();
		}

		// Runs frames until that much simulated time has passed.
		public static void RunFor(float seconds)
		{
			float end = Time.time + seconds;
			do
				Step();
			while (Time.time < end - 1e-5f);
		}

		// Runs frames until the condition holds (true) or maxFrames have run (false).
		public static bool RunUntil(Func<bool> condition, int maxFrames = 3000)
		{
			for (int i = 0; i < maxFrames; i++) {
				if (condition())
					return true;
				Step();
			}
			return condition();
		}

		static bool Runs(MonoBehaviour b)
		{
			return !b.destroyed && b.awoken && b.enabled && b.gameObject != null && b.gameObject.Live;
		}

		// A click on an object: OnMouseDown, OnMouseUp, OnMouseUpAsButton on its behaviours.
		public static void Click(GameObject go)
		{
			foreach (string m in new string[] { "OnMouseEnter", "OnMouseDown", "OnMouseUp", "OnMouseUpAsButton", "OnMouseExit" })
				if (go != null && go.Live)
					go.SendMessage(m, SendMessageOptions.DontRequireReceiver);
		}

		// Destroys every object, stops every coroutine and resets Time, input and GUI records.
		public static void Reset()
		{
			foreach (GameObject go in SceneObjects())
				if (go.transform.parent == null)
					Object.DestroyImmediate(go);
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			laterDestroys.Clear();
			frameDestroys.Clear();
			Errors.Clear();
			pendingLevel = null;
			pendingAsync = null;
			Time.Reset();
			Input.Reset();
			GUIRecord.Clear();
			GUI.Reset();
			Resources.ClearCache();
			Camera.current = null;
		}

		// ---- levels ----

		internal static void LoadLevel(string name)
		{
			if (inFrame)
				pendingLevel = name;
			else
				LoadLevelNow(name);
		}

		static void LoadLevelNow(string name)
		{
			foreach (GameObject go in SceneObjects())
				if (go.transform.parent == null && !go.keepOnLoad)
					Object.DestroyImmediate(go);
			Application.loadedLevelName = name;
			Time.timeSinceLevelLoad = 0f;
			if (SceneLoader != null)
				SceneLoader(name);
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (Runs(b))
					Send(b, "OnLevelWasLoaded", 0);
			DestroyPending();
		}

		// ---- messages ----

		static MethodInfo Find(Type type, string name, int args)
		{
			string key = type.FullName + ":" + name + ":" + args;
			MethodInfo m;
			if (methodCache.TryGetValue(key, out m))
				return m;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length == args && !mi.ContainsGenericParameters) {
						m = mi;
						break;
					}
			methodCache[key] = m;
			return m;
		}

		// Calls a parameterless message if the behaviour has it; returns its result.
		internal static object Call(MonoBehaviour b, string name)
		{
			MethodInfo m = Find(b.GetType(), name, 0);
			return m == null ? null : Run(b, m, null);
		}

		// SendMessage: a one-parameter method taking the value, else a parameterless one.
		internal static bool Send(MonoBehaviour b, string name, object value)
		{
			MethodInfo m = Find(b.GetType(), name, 1);
			if (m != null && (value == null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType(value))) {
				Run(b, m, new object[] { value });
				return true;
			}
			m = Find(b.GetType(), name, 0);
			if (m == null)
				return false;
			Run(b, m, null);
			return true;
		}

		static object Run(MonoBehaviour b, MethodInfo m, object[] args)
		{
			try {
				return m.Invoke(b, args);
			} catch (TargetInvocationException e) {
				Report(e.InnerException ?? e);
				return null;
			}
		}

		internal static void Report(Exception e)
		{
			Errors.Add(e);
			if (ThrowErrors)
				throw new Exception("Exception in game code: " + e.Message, e);
			Debug.LogError(e.ToString());
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null)
				return null;
			Coroutine c = new Coroutine();
			c.owner = owner;
			c.routine = routine;
			c.stack.Push(routine);
			Advance(c);
			if (!c.done)
				coroutines.Add(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine c in coroutines)
				if (ReferenceEquals(c.owner, owner))
					c.done = true;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToArray()) {
				if (c.done || ReferenceEquals(c.owner, null))
					continue;
				if (c.owner.destroyed) {
					c.done = true;
					continue;
				}
				if (Ready(c, endOfFrame))
					Advance(c);
			}
			coroutines.RemoveAll(delegate(Coroutine c) { return c.done; });
		}

		static bool Ready(Coroutine c, bool endOfFrame)
		{
			if (c.endOfFrame)
				return endOfFrame && Time.frameCount >= c.resumeFrame;
			if (endOfFrame)
				return false;
			object w = c.waitingOn;
			if (w is WaitForSeconds)
				return Time.time >= c.resumeTime - 1e-5f;
			if (w is Coroutine)
				return ((Coroutine)w).done;
			if (w is WWW)
				return ((WWW)w).isDone;
			if (w is AsyncOperation)
				return ((AsyncOperation)w).isDone;
			return Time.frameCount >= c.resumeFrame;
		}

		// Runs the coroutine to its next yield and notes what it waits on.
		static void Advance(Coroutine c)
		{
			while (true) {
				if (c.done || c.stack.Count == 0) {
					c.done = true;
					return;
				}
				IEnumerator top = c.stack.Peek();
				bool more;
				try {
					more = top.MoveNext();
				} catch (Exception e) {
					c.done = true;
					Report(e);
					return;
				}
				if (!more) {
					c.stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) {
					c.stack.Push((IEnumerator)y);
					continue;
				}
				c.waitingOn = y;
				c.endOfFrame = y is WaitForEndOfFrame;
				c.resumeFrame = Time.frameCount + 1;
				if (c.endOfFrame && inFrame && !endPhase)
					c.resumeFrame = Time.frameCount;
				if (y is WaitForSeconds)
					c.resumeTime = Time.time + ((WaitForSeconds)y).seconds;
				if ((y is Coroutine && ((Coroutine)y).done) || (y is WWW && ((WWW)y).isDone))
					c.resumeFrame = Time.frameCount + 1;
				return;
			}
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime = 1f / 30f;
		public static float unscaledDeltaTime = 1f / 30f;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float realtimeSinceStartup;
		public static float timeSinceLevelLoad;
		public static int frameCount;

		/// <summary>
		/// Both return plain values in this stub. Unity's fixedTime is the time of the latest fixed
		/// step, and its smoothDeltaTime is a smoothed deltaTime.
		/// </summary>
		public static float fixedTime { get { return time; } }
		public static float smoothDeltaTime { get { return deltaTime; } }

		internal static void Reset()
		{
			time = 0f;
			deltaTime = EngineLoop.FrameTime;
			unscaledDeltaTime = EngineLoop.FrameTime;
			timeScale = 1f;
			fixedDeltaTime = 0.02f;
			realtimeSinceStartup = 0f;
			timeSinceLevelLoad = 0f;
			frameCount = 0;
		}
	}
}
