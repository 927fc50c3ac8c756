// Stand-in for the Unity engine: Transform.
// Keeps the hierarchy (parent, children, Find by name or "a/b" path, foreach over children)
// and the local position/rotation/scale; world values compose through the parents
// (world = parent.position + parent.rotation * (parent.lossyScale * local)).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// SetParentRaw keeps the parent link and the child list in step. World position, rotation and
	/// scale are computed on every read by walking up the parents, so no world-space value is
	/// cached. Setting a world value converts it into the local fields.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal Transform() { }

		// Re-parenting keeps the world position and rotation, as in Unity.
		public Transform parent {
			get { return parentTransform; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			if (newParent == parentTransform)
				return;
			for (Transform t = newParent; t != null; t = t.parentTransform)
				if (t == this)
					return;
			Vector3 pos = position;
			Quaternion rot = rotation;
			Vector3 scale = lossyScale;
			bool wasLive = go.Live;
			if (wasLive && newParent != null && !newParent.go.Live)
				go.Deactivate();
			SetParentRaw(newParent);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
				Vector3 ps = newParent == null ? Vector3.one : newParent.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			if (newParent != null && newParent.go.inScene != go.inScene)
				go.SetInScene(newParent.go.inScene);
			if (!wasLive && go.Live)
				go.Activate();
		}

		internal void SetParentRaw(Transform newParent)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add(this);
		}

		static float Div(float a, float b)
		{
			return b == 0f ? a : a / b;
		}

		public Transform root {
			get {
				Transform t = this;
				while (t.parentTransform != null)
					t = t.parentTransform;
				return t;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		// Direct child by name, or a path "a/b" of children; inactive children are found too.
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/')) {
				Transform next = null;
				foreach (Transform c in t.children)
					if (c.name == part) {
						next = c;
						break;
					}
				if (next == null)
					return null;
				t = next;
			}
			return t;
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}

		// ---- world space ----

		public Vector3 lossyScale {
			get {
				if (parentTransform == null)
					return localScale;
				return Vector3.Scale(parentTransform.lossyScale, localScale);
			}
		}

		public Vector3 position {
			get {
				if (parentTransform == null)
					return localPosition;
				return parentTransform.TransformPoint(localPosition);
			}
			set {
				if (parentTransform == null)
					localPosition = value;
				else
					localPosition = parentTransform.InverseTransformPoint(value);
			}
		}

		public Quaternion rotation {
			get {
				if (parentTransform == null)
					return localRotation;
				return parentTransform.rotation * localRotation;
			}
			set {
				if (parentTransform == null)
					localRotation = value;
				else
					localRotation = Quaternion.Inverse(parentTransform.rotation) * value;
			}
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 forward {
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}

		/// <summary>
		/// In this stub, right and up can only be read, while Unity also lets them be set to turn
		/// the transform; here only forward has a setter.
		/// </summary>
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 p)
		{
			return position + rotation * Vector3.Scale(lossyScale, p);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale;
			Vector3 v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
		}

		public Vector3 TransformDirection(Vector3 d)
		{
			return rotation * d;
		}

		public void Rotate(Vector3 eulerAngles, Space relativeTo = Space.Self)
		{
			Quaternion q = Quaternion.Euler(eulerAngles);
			if (relativeTo == Space.Self)
				localRotation = localRotation * q;
			else
				rotation = q * rotation;
		}

		public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			if (relativeTo == Space.Self)
				localRotation = localRotation * q;
			else
				rotation = q * rotation;
		}

		public void Translate(Vector3 translation, Space relativeTo = Space.Self)
		{
			if (relativeTo == Space.Self)
				position = position + TransformDirection(translation);
			else
				position = position + translation;
		}
	}
}
