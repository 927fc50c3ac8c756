// Stand-in for the Unity engine: GameObject.
// A GameObject keeps its Transform and component list; AddComponent runs Awake/OnEnable
// (when the object is active in the scene), GetComponent finds components by type or type
// name, Find searches active scene objects by name or "a/b" path, SetActive drives
// OnEnable/OnDisable, SendMessage calls methods by name through reflection.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		Transform trans;
		bool selfActive = true;
		internal bool inScene;     // registered with EngineLoop (false for prefabs/assets)
		internal bool keepOnLoad;  // DontDestroyOnLoad
		/// <summary>
		/// Any int is stored here, while Unity accepts only layers 0 to 31 and logs an error for
		/// any other value.
		/// </summary>
		public int layer;
		/// <summary>
		/// Any string can be assigned in this stub, while Unity throws when the tag is not defined
		/// in its tag list.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components)
				AddComponent(t);
		}

		public GameObject(string name)
		{
			this.name = name;
			trans = new Transform();
			trans.go = this;
			components.Add(trans);
			inScene = true;
			EngineLoop.Register(this);
		}

		public Transform transform { get { return trans; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf {
			get { return selfActive; }
			internal set { selfActive = value; }
		}

		public bool activeInHierarchy {
			get {
				for (Transform t = trans; t != null; t = t.parent)
					if (!t.gameObject.selfActive)
						return false;
				return true;
			}
		}

		public bool active {
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		internal bool Live { get { return !destroyed && inScene && activeInHierarchy; } }

		public void SetActive(bool value)
		{
			if (value == selfActive)
				return;
			bool parentActive = trans.parent == null || trans.parent.gameObject.activeInHierarchy;
			if (!value && parentActive)
				Deactivate();
			selfActive = value;
			if (value && parentActive)
				Activate();
		}

		// Awake (once) and OnEnable for the behaviours of this tree that are now active.
		internal void Activate()
		{
			if (!inScene || !activeInHierarchy)
				return;
			ForTree(delegate(MonoBehaviour b) { b.Activated(); });
		}

		internal void Deactivate()
		{
			ForTree(delegate(MonoBehaviour b) { b.Deactivated(); });
		}

		void ForTree(Action<MonoBehaviour> action)
		{
			if (!selfActive)
				return;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					action((MonoBehaviour)c);
			foreach (Transform child in trans.children.ToArray())
				child.gameObject.ForTree(action);
		}

		internal void DestroyTree()
		{
			if (destroyed)
				return;
			foreach (Transform child in trans.children.ToArray())
				child.gameObject.DestroyTree();
			bool wasActive = activeInHierarchy;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour)
					((MonoBehaviour)c).Destroyed(wasActive);
			foreach (Component c in components)
				c.destroyed = true;
			if (trans.parent != null)
				trans.parent.children.Remove(trans);
			destroyed = true;
			EngineLoop.Unregister(this);
		}

		internal void SetInScene(bool value)
		{
			inScene = value;
			if (value)
				EngineLoop.Register(this);
			else
				EngineLoop.Unregister(this);
			foreach (Transform child in trans.children)
				child.gameObject.SetInScene(value);
		}

		// ---- components ----

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(string className)
		{
			Type t = FindType(className);
			if (t == null) {
				Debug.LogError("AddComponent: no component class named '" + className + "'");
				return null;
			}
			return AddComponent(t);
		}

		public Component AddComponent(Type componentType)
		{
			if (componentType == typeof(Transform))
				return trans;
			// Components named by RequireComponent attributes on the type are not added in this
			// stub, unlike Unity, which adds them together with the component.
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.go = this;
			components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null) {
				if (inScene)
					EngineLoop.RegisterBehaviour(b);
				if (inScene && activeInHierarchy)
					b.Activated();
			}
			return c;
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
				Type t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null && typeof(Component).IsAssignableFrom(t))
					return t;
			}
			return null;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (!c.destroyed && (c.GetType().Name == type || c.GetType().FullName == type))
					return c;
			return null;
		}

		public Component[] GetComponents(Type type)
		{
			List<Component> found = new List<Component>();
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c))
					found.Add(c);
			return found.ToArray();
		}

		public T[] GetComponents<T>()
		{
			Component[] found = GetComponents(typeof(T));
			T[] result = new T[found.Length];
			for (int i = 0; i < found.Length; i++)
				result[i] = (T)(object)found[i];
			return result;
		}

		public Component GetComponentInChildren(Type type)
		{
			if (!activeInHierarchy)
				return null;
			Component c = GetComponent(type);
			if (c != null)
				return c;
			foreach (Transform child in trans.children) {
				c = child.gameObject.GetComponentInChildren(type);
				if (c != null)
					return c;
			}
			return null;
		}

		public T GetComponentInChildren<T>()
		{
			return (T)(object)GetComponentInChildren(typeof(T));
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			List<Component> found = new List<Component>();
			CollectInChildren(type, includeInactive, found);
			return found.ToArray();
		}

		void CollectInChildren(Type type, bool includeInactive, List<Component> found)
		{
			if (!includeInactive && !selfActive)
				return;
			found.AddRange(GetComponents(type));
			foreach (Transform child in trans.children)
				child.gameObject.CollectInChildren(type, includeInactive, found);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			Component[] found = GetComponentsInChildren(typeof(T), includeInactive);
			T[] result = new T[found.Length];
			for (int i = 0; i < found.Length; i++)
				result[i] = (T)(object)found[i];
			return result;
		}

		// ---- shortcuts (Unity 4 properties) ----

		public Renderer renderer {
			// When no Renderer is attached, this stub adds one and returns it, while Unity's
			// renderer property returns null.
			get {
				Renderer r = GetComponent<Renderer>();
				if (r == null && !destroyed)
					r = AddComponent<Renderer>();
				return r;
			}
		}
		public Collider collider { get { return GetComponent<Collider>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		// ---- messages ----

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					received |= EngineLoop.Send((MonoBehaviour)c, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			for (Transform t = trans; t != null; t = t.parent)
				foreach (Component c in t.gameObject.components.ToArray())
					if (c is MonoBehaviour && !c.destroyed)
						received |= EngineLoop.Send((MonoBehaviour)c, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// ---- finding ----

		// By name, or by path "a/b/c" (a leading '/' means from a root), among active scene objects.
		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name))
				return null;
			bool fromRoot = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in EngineLoop.SceneObjects()) {
				if (go.name != parts[parts.Length - 1] || !go.activeInHierarchy)
					continue;
				Transform t = go.trans;
				bool ok = true;
				for (int i = parts.Length - 2; i >= 0 && ok; i--) {
					t = t.parent;
					ok = t != null && t.name == parts[i];
				}
				if (ok && fromRoot && t.parent != null)
					ok = false;
				if (ok)
					return go;
			}
			return null;
		}
	}
}
