// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour and the yield instructions.
// MonoBehaviour keeps its life-cycle state (Awake once, OnEnable/OnDisable, Start before the
// first Update, OnDestroy); EngineLoop calls the messages by reflection each frame and runs
// the coroutines started here on simulated time.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Component passes its lookups, messages and shortcut properties to the owning GameObject.
	/// MonoBehaviour keeps the awoken and started flags, and ResetForClone clears them, so each
	/// clone gets its own Awake and Start. A clone is registered with the frame loop only when its
	/// owner is in the scene.
	/// </summary>
	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }

		public Transform transform { get { return go == null ? null : go.transform; } }

		public override string name {
			get { return go == null ? base.name : go.name; }
			set { if (go == null) base.name = value; else go.name = value; }
		}

		public string tag {
			get { return go.tag; }
			set { go.tag = value; }
		}

		internal virtual void ResetForClone(GameObject owner)
		{
			go = owner;
			destroyed = false;
		}

		internal virtual void DestroyComponent()
		{
			if (go != null)
				go.components.Remove(this);
			destroyed = true;
		}

		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public Component[] GetComponents(Type type) { return go.GetComponents(type); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public Component GetComponentInChildren(Type type) { return go.GetComponentInChildren(type); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return go.GetComponentsInChildren(type, includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }

		public Renderer renderer { get { return go.renderer; } }
		public Collider collider { get { return go.collider; } }
		public GUITexture guiTexture { get { return go.guiTexture; } }
		public ParticleEmitter particleEmitter { get { return go.particleEmitter; } }
		public ParticleSystem particleSystem { get { return go.particleSystem; } }
		public Animation animation { get { return go.animation; } }
		public Light light { get { return go.light; } }
		public Camera camera { get { return go.camera; } }
		public AudioSource audio { get { return go.audio; } }

		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { go.SendMessage(methodName, value, options); }
		public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, options); }
		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.SendMessageUpwards(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (value == isEnabled)
					return;
				isEnabled = value;
				MonoBehaviour b = this as MonoBehaviour;
				if (b != null && b.awoken && go != null && go.Live)
					EngineLoop.Call(b, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public bool useGUILayout = true;

		internal override void ResetForClone(GameObject owner)
		{
			base.ResetForClone(owner);
			awoken = false;
			started = false;
			if (owner.inScene)
				EngineLoop.RegisterBehaviour(this);
		}

		internal override void DestroyComponent()
		{
			Destroyed(go != null && go.activeInHierarchy);
			base.DestroyComponent();
		}

		// The object became active in the scene: Awake once, then OnEnable.
		internal void Activated()
		{
			if (!awoken) {
				awoken = true;
				EngineLoop.Call(this, "Awake");
			}
			if (enabled && !destroyed)
				EngineLoop.Call(this, "OnEnable");
		}

		internal void Deactivated()
		{
			if (awoken && enabled)
				EngineLoop.Call(this, "OnDisable");
			StopAllCoroutines();
		}

		internal void Destroyed(bool wasActive)
		{
			if (destroyed)
				return;
			if (awoken && wasActive && enabled)
				EngineLoop.Call(this, "OnDisable");
			if (awoken)
				EngineLoop.Call(this, "OnDestroy");
			StopAllCoroutines();
			destroyed = true;
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return EngineLoop.StartCoroutine(this, routine);
		}

		public void StopAllCoroutines()
		{
			EngineLoop.StopCoroutines(this);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	/// <summary>
	/// In this stub, WaitForFixedUpdate carries no data, and the frame loop resumes it like a plain
	/// yield, in the coroutine pass after Update on the next frame. Unity resumes it after the next
	/// FixedUpdate instead.
	/// </summary>
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	// A running coroutine: a stack of enumerators (nested IEnumerator yields are pushed) and
	// the condition it waits on.
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal object waitingOn;
		internal float resumeTime;
		internal int resumeFrame;
		internal bool endOfFrame;
	}
}
