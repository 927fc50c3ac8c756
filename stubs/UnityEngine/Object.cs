// Stand-in for the Unity engine (UnityEngine.Object and small shared types).
// Object carries a name and a "destroyed" mark: a destroyed Object compares equal to null
// and converts to false, as in Unity. Instantiate clones a GameObject with its children and
// components (fields copied shallowly, references inside the copied hierarchy remapped);
// Destroy removes at the end of the frame (or after a delay on simulated time), as the engine
// does; DestroyImmediate at once. Nothing is rendered.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = string.Empty;
		internal bool destroyed;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}

		public override bool Equals(object other)
		{
			return (other == null || other is Object) && this == (other as Object);
		}

		public override int GetHashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn)
				return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		internal Object ShallowCopy()
		{
			return (Object)MemberwiseClone();
		}

		// ---- creation and destruction ----

		public static Object Instantiate(Object original)
		{
			return Clone(original, null, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Clone(original, position, rotation);
		}

		// The copy is placed (at the original's place, or the one given) before its Awake runs.
		static Object Clone(Object original, Vector3? position, Quaternion rotation)
		{
			if (IsNull(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = original as GameObject;
			Component comp = original as Component;
			if (go == null && comp != null)
				go = comp.gameObject;
			if (go == null) {
				Object copy = original.ShallowCopy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = CloneTree(go, map);
			clone.name = go.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Value is Component && !(pair.Value is Transform))
					Remap((Component)pair.Value, map);
			clone.transform.localPosition = position ?? go.transform.position;
			clone.transform.localRotation = position.HasValue ? rotation : go.transform.rotation;
			clone.transform.localScale = go.transform.localScale;
			clone.Activate();
			if (comp != null)
				return map[comp];
			return clone;
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject dst = new GameObject(src.name);
			dst.layer = src.layer;
			dst.tag = src.tag;
			dst.activeSelf = src.activeSelf;
			map[src] = dst;
			map[src.transform] = dst.transform;
			foreach (Component c in src.components) {
				if (c is Transform)
					continue;
				// Fields are copied shallowly, so a list or array field is shared between the
				// original and the copy, while Unity's Instantiate gives the copy its own
				// serialized arrays and lists.
				Component copy = (Component)c.ShallowCopy();
				copy.ResetForClone(dst);
				dst.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.transform.children) {
				GameObject childCopy = CloneTree(child.gameObject, map);
				childCopy.transform.SetParentRaw(dst.transform);
				childCopy.transform.localPosition = child.localPosition;
				childCopy.transform.localRotation = child.localRotation;
				childCopy.transform.localScale = child.localScale;
			}
			return dst;
		}

		// Fields of a copied component that point into the copied hierarchy point at the copies.
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType) {
				if (t.Assembly == typeof(Object).Assembly && t != c.GetType())
					continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (!typeof(Object).IsAssignableFrom(f.FieldType))
						continue;
					Object v = f.GetValue(c) as Object;
					Object repl;
					if (!ReferenceEquals(v, null) && map.TryGetValue(v, out repl) && f.FieldType.IsInstanceOfType(repl))
						f.SetValue(c, repl);
				}
			}
		}

		public static void Destroy(Object obj)
		{
			EngineLoop.DestroyAtFrameEnd(obj);
		}

		public static void Destroy(Object obj, float t)
		{
			if (t <= 0f)
				Destroy(obj);
			else
				EngineLoop.DestroyLater(obj, Time.time + t);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (IsNull(obj))
				return;
			if (obj is GameObject)
				((GameObject)obj).DestroyTree();
			else if (obj is Transform)
				Debug.LogError("Can't destroy Transform component of '" + obj.name + "'.");
			else if (obj is Component)
				((Component)obj).DestroyComponent();
			else
				obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component)
				go = ((Component)target).gameObject;
			if (go != null)
				go.transform.root.gameObject.keepOnLoad = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in EngineLoop.SceneObjects())
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c) && go.activeInHierarchy)
						return c;
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectOfType(typeof(T)) as T;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		/// <summary>
		/// The menu name is dropped in this stub, while Unity keeps it for its component menu.
		/// </summary>
		public AddComponentMenu(string menuName) { }
	}

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

	public enum Space { World = 0, Self = 1 }

	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8,
		Android = 11, LinuxPlayer = 13, WP8Player = 21, BB10Player = 22
	}
}
