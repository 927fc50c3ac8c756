// Stand-in for the Unity engine: the built-in components and assets the game touches
// (Camera, Renderer, Material, Shader, Texture, Texture2D, Mesh, Light, Collider, GUITexture,
// audio, Animation, particles, LineRenderer) and Physics.
// Nothing is rendered or played: these keep their values. Camera maps screen to world
// simply (screen pixels are world units around the camera); Physics.Raycast tests the
// rays against the enabled colliders' boxes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float depth;
		public float fieldOfView = 60f;
		public float orthographicSize = 5f;
		public bool orthographic;
		public float nearClipPlane = 0.3f, farClipPlane = 1000f;
		public int cullingMask = -1;
		public Color backgroundColor = Color.black;

		static Camera currentCamera;

		// The enabled camera of the scene named "Main Camera" (else the first one); made on demand.
		public static Camera main {
			// Unity's Camera.main gives only an enabled camera tagged MainCamera, else null. Here
			// the name also counts, any enabled camera is the fallback, and failing that a new
			// camera object is made.
			get {
				Camera first = null;
				foreach (GameObject go in EngineLoop.SceneObjects()) {
					if (!go.activeInHierarchy)
						continue;
					Camera c = go.GetComponent<Camera>();
					if (c == null || !c.enabled)
						continue;
					if (go.tag == "MainCamera" || go.name == "Main Camera")
						return c;
					if (first == null)
						first = c;
				}
				if (first != null)
					return first;
				GameObject made = new GameObject("Main Camera");
				made.tag = "MainCamera";
				return made.AddComponent<Camera>();
			}
		}

		public static Camera current {
			get { return currentCamera ? currentCamera : main; }
			set { currentCamera = value; }
		}

		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		/// <summary>
		/// The projection is ignored, unlike in Unity: each ray runs along the camera's forward
		/// from a point one world unit per pixel off centre. On 1024x768, (612, 384) starts 100
		/// units right of the camera.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), transform.forward);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 local = new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, position.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(local.x + Screen.width / 2f, local.y + Screen.height / 2f, local.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			return ScreenToWorldPoint(new Vector3(position.x * Screen.width, position.y * Screen.height, position.z));
		}
	}

	public class Texture : Object
	{
		public int width = 64, height = 64;
		public int anisoLevel;
	}

	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D() { }

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		public void SetPixel(int x, int y, Color color)
		{
			if (pixels == null)
				pixels = new Color[width * height];
			if (x >= 0 && y >= 0 && x < width && y < height)
				pixels[y * width + x] = color;
		}

		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		public void Compress(bool highQuality) { }
	}

	public class Shader : Object
	{
		public static Shader Find(string name)
		{
			// Unity's Shader.Find gives null for an unknown name; this stub always returns a new
			// shader with that name.
			Shader s = new Shader();
			s.name = name;
			return s;
		}
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Material() { }
		public Material(Shader shader) { this.shader = shader; }

		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			color = source.color;
			textures = new Dictionary<string, Texture>(source.textures);
			offsets = new Dictionary<string, Vector2>(source.offsets);
			colors = new Dictionary<string, Color>(source.colors);
		}

		public Texture mainTexture {
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public Vector2 mainTextureOffset {
			get { return GetTextureOffset("_MainTex"); }
			set { SetTextureOffset("_MainTex", value); }
		}

		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }

		public Texture GetTexture(string propertyName)
		{
			Texture t;
			return textures.TryGetValue(propertyName, out t) ? t : null;
		}

		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }

		public Vector2 GetTextureOffset(string propertyName)
		{
			Vector2 v;
			return offsets.TryGetValue(propertyName, out v) ? v : Vector2.zero;
		}

		public void SetColor(string propertyName, Color c)
		{
			if (propertyName == "_Color")
				color = c;
			colors[propertyName] = c;
		}
	}

	// renderer.material is this renderer's own copy of the shared material (made on first use),
	// as in Unity; sharedMaterial is the one shared with copies.
	public class Renderer : Component
	{
		public bool enabled = true;
		public bool castShadows, receiveShadows;
		Material shared;
		Material[] sharedArray;
		bool ownsMaterial;

		public Material sharedMaterial {
			get { return shared; }
			set { shared = value; ownsMaterial = false; }
		}

		public Material material {
			get {
				if (!ownsMaterial) {
					shared = shared == null ? new Material() : new Material(shared);
					ownsMaterial = true;
				}
				return shared;
			}
			set { shared = value; ownsMaterial = true; }
		}

		public Material[] sharedMaterials {
			get { return sharedArray ?? new Material[] { shared }; }
			set { sharedArray = value; if (value != null && value.Length > 0) shared = value[0]; }
		}

		// Four slots unless set: [0] is material.
		public Material[] materials {
			// Unity returns a fresh array of this renderer's material copies on each get. Here the
			// stored array itself comes back, so writes into it change the renderer.
			get {
				if (sharedArray == null)
					sharedArray = new Material[] { material, new Material(), new Material(), new Material() };
				return sharedArray;
			}
			set { sharedMaterials = value; }
		}

		public Bounds bounds {
			get { return new Bounds(transform.position, transform.lossyScale); }
		}

		internal override void ResetForClone(GameObject owner)
		{
			base.ResetForClone(owner);
			ownsMaterial = false;
			if (sharedArray != null)
				sharedArray = (Material[])sharedArray.Clone();
		}
	}

	public class LineRenderer : Renderer
	{
		public bool useWorldSpace = true;
		public void SetVertexCount(int count) { }
		public void SetPosition(int index, Vector3 position) { }
		public void SetWidth(float start, float end) { }
		public void SetColors(Color start, Color end) { }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];

		public void RecalculateBounds() { }
		public void RecalculateNormals() { }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;

		public Mesh mesh {
			// Unity's mesh getter gives this filter its own copy of sharedMesh. Here it is
			// sharedMesh itself, so edits reach every filter sharing it.
			get { if (sharedMesh == null) sharedMesh = new Mesh(); return sharedMesh; }
			set { sharedMesh = value; }
		}
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1f, range = 10f;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		// World box: the object's position and scale (a BoxCollider adds its center and size).
		public virtual Bounds bounds {
			get { return new Bounds(transform.position, transform.lossyScale); }
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		public override Bounds bounds {
			get {
				Vector3 s = Vector3.Scale(transform.lossyScale, size);
				return new Bounds(transform.TransformPoint(center), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			}
		}
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public class AudioClip : Object
	{
		public bool isReadyToPlay = true;
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, panLevel = 1f;
		public bool loop, mute, playOnAwake = true;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void Play(ulong delay) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;
		public bool playAutomatically = true;
		public string lastPlayed;

		public bool Play() { isPlaying = true; return true; }
		public bool Play(string animation) { lastPlayed = animation; isPlaying = true; return true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleEmitter : Component
	{
		public bool enabled = true;
		public bool emit = true;
		public float minEnergy = 1f, maxEnergy = 1f, minEmission = 10f, maxEmission = 10f;
		public int particleCount;

		public void Emit() { }
		public void Emit(int count) { }
		public void Simulate(float deltaTime) { }
		public void ClearParticles() { }
	}

	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
		public bool enableEmission = true;
		public bool isPlaying;
		public float startSize = 1f, startSpeed = 5f, startLifetime = 5f;

		public void Play() { isPlaying = true; }
		public void Play(bool withChildren) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Stop(bool withChildren) { isPlaying = false; }
		public void Clear() { }
		public void Clear(bool withChildren) { }
		public void Emit(int count) { }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;

		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public struct LayerMask
	{
		static Dictionary<string, int> layers = new Dictionary<string, int> {
			{ "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 }
		};

		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int intVal) { LayerMask m; m.value = intVal; return m; }

		// Layers not known yet get the next free user layer (8..31).
		public static int NameToLayer(string layerName)
		{
			int layer;
			if (layers.TryGetValue(layerName, out layer))
				return layer;
			// Unity gives -1 for a layer name the project does not define; this stub assigns one
			// instead. With the five built-in names, the first new name gets max(8, 5 + 3) = 8 and
			// the next gets 9, with -1 only past 31.
			layer = Math.Max(8, layers.Count + 3);
			if (layer > 31)
				return -1;
			layers[layerName] = layer;
			return layer;
		}
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		public static RaycastHit[] RaycastAll(Ray ray, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (GameObject go in EngineLoop.SceneObjects()) {
				if (!go.activeInHierarchy || ((1 << go.layer) & layerMask) == 0)
					continue;
				foreach (Collider c in go.GetComponents<Collider>()) {
					float d;
					if (!c.enabled || !c.bounds.IntersectRay(ray, out d) || d > distance)
						continue;
					RaycastHit hit = new RaycastHit();
					hit.collider = c;
					hit.distance = d;
					hit.point = ray.GetPoint(d);
					// Unity reports the normal of the surface hit; this stub gives the ray's
					// reversed direction.
					hit.normal = -ray.direction;
					hits.Add(hit);
				}
			}
			hits.Sort(delegate(RaycastHit a, RaycastHit b) { return a.distance.CompareTo(b.distance); });
			return hits.ToArray();
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit[] hits = RaycastAll(ray, distance, layerMask);
			hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
			return hits.Length > 0;
		}

		public static bool Raycast(Ray ray, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return RaycastAll(ray, distance, layerMask).Length > 0;
		}
	}
}
