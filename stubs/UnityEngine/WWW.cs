// Stand-in for the Unity engine: WWW (real HTTP through System.Net.Http), WWWForm,
// AssetBundle (downloaded as any answer, blank: Load gives blank assets) and Caching.
// A WWW runs its request on a task; by default (WWW.Synchronous) the constructor waits for it,
// so isDone is true at once. `yield return www` in a coroutine waits until isDone.
// WWW.Allow filters the addresses a request may reach (default: this machine only).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		// Whether the constructor waits for the answer.
		public static bool Synchronous = true;
		public static float TimeoutSeconds = 15f;
		// Which URLs may be requested (null: all). The default allows loopback addresses only.
		public static Func<string, bool> Allow = IsLocal;

		static HttpClient client;

		public string url;
		public ThreadPriority threadPriority = ThreadPriority.Normal;
		Task task;
		byte[] body = new byte[0];
		string failure;
		Dictionary<string, string> headers = new Dictionary<string, string>();
		AssetBundle bundle;
		bool disposed;

		public WWW(string url) : this(url, (byte[])null, null) { }

		public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }

		public WWW(string url, byte[] postData) : this(url, postData, null) { }

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			if (Allow != null && !Allow(url)) {
				failure = "Couldn't resolve host name (address not allowed by the stand-in)";
				task = Task.CompletedTask;
				Debug.LogWarning("WWW: refused " + url);
				return;
			}
			task = Task.Run(delegate { Fetch(postData, headers); });
			if (Synchronous)
				task.Wait();
		}

		public static bool IsLocal(string url)
		{
			Uri u;
			if (!Uri.TryCreate(url, UriKind.Absolute, out u))
				return false;
			if (u.IsFile)
				return true;
			if (u.IsLoopback)
				return true;
			IPAddress ip;
			return IPAddress.TryParse(u.Host, out ip) && IPAddress.IsLoopback(ip);
		}

		void Fetch(byte[] postData, Dictionary<string, string> requestHeaders)
		{
			try {
				Uri u = new Uri(url);
				if (u.IsFile) {
					body = File.ReadAllBytes(u.LocalPath);
					return;
				}
				if (client == null) {
					client = new HttpClient();
					client.Timeout = TimeSpan.FromSeconds(TimeoutSeconds);
				}
				HttpRequestMessage req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, u);
				if (postData != null) {
					req.Content = new ByteArrayContent(postData);
					string type = "application/x-www-form-urlencoded";
					if (requestHeaders != null && requestHeaders.ContainsKey("Content-Type"))
						type = requestHeaders["Content-Type"];
					req.Content.Headers.TryAddWithoutValidation("Content-Type", type);
				}
				if (requestHeaders != null)
					foreach (KeyValuePair<string, string> h in requestHeaders)
						if (h.Key != "Content-Type")
							req.Headers.TryAddWithoutValidation(h.Key, h.Value);
				HttpResponseMessage resp = client.Send(req);
				body = resp.Content.ReadAsByteArrayAsync().Result;
				headers["STATUS"] = "HTTP/1.1 " + (int)resp.StatusCode + " " + resp.ReasonPhrase;
				foreach (KeyValuePair<string, IEnumerable<string>> h in resp.Headers)
					headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
				foreach (KeyValuePair<string, IEnumerable<string>> h in resp.Content.Headers)
					headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
				if (!resp.IsSuccessStatusCode)
					failure = (int)resp.StatusCode + " " + resp.ReasonPhrase;
			} catch (Exception e) {
				Exception inner = e is AggregateException && e.InnerException != null ? e.InnerException : e;
				failure = inner.Message;
			}
		}

		public bool isDone { get { return task.IsCompleted; } }
		public float progress { get { return isDone ? 1f : 0f; } }

		public string error { get { return isDone ? failure : null; } }

		public byte[] bytes { get { return isDone ? body : new byte[0]; } }

		public string text { get { return isDone ? Encoding.UTF8.GetString(body) : string.Empty; } }

		public Dictionary<string, string> responseHeaders { get { return headers; } }

		public Texture2D texture {
			get {
				Texture2D t = new Texture2D(2, 2);
				t.name = url;
				return t;
			}
		}

		public AudioClip audioClip {
			get {
				AudioClip c = new AudioClip();
				c.name = url;
				c.isReadyToPlay = isDone && failure == null;
				return c;
			}
		}

		public AssetBundle assetBundle {
			get {
				if (!isDone || failure != null || disposed)
					return null;
				if (bundle == null) {
					bundle = new AssetBundle();
					bundle.name = url;
				}
				return bundle;
			}
		}

		public void Dispose()
		{
			disposed = true;
		}

		// An asset bundle downloaded as any WWW (its progress and error; a blank bundle), the
		// version noted in Caching once it came.
		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			WWW w = new WWW(url);
			if (w.error == null)
				Caching.versions[url] = version;
			return w;
		}

		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}

		public static string UnEscapeURL(string s)
		{
			return WebUtility.UrlDecode(s);
		}
	}

	// Fields sent url-encoded.
	public class WWWForm
	{
		StringBuilder fields = new StringBuilder();

		public void AddField(string fieldName, string value)
		{
			if (fields.Length > 0)
				fields.Append('&');
			fields.Append(WebUtility.UrlEncode(fieldName)).Append('=').Append(WebUtility.UrlEncode(value ?? string.Empty));
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString());
		}

		public Dictionary<string, string> headers {
			get {
				Dictionary<string, string> h = new Dictionary<string, string>();
				h["Content-Type"] = "application/x-www-form-urlencoded";
				return h;
			}
		}

		public byte[] data { get { return Encoding.UTF8.GetBytes(fields.ToString()); } }
	}

	// Blank bundle: Load asks AssetBundle.Provider, else gives a blank asset named as asked
	// (a Texture2D when no type is given).
	public class AssetBundle : Object
	{
		public static Func<string, Type, Object> Provider;
		public Object mainAsset;

		public Object Load(string name)
		{
			return Load(name, null);
		}

		public Object Load(string name, Type type)
		{
			if (Provider != null)
				return Provider(name, type);
			return Resources.Blank(name, type ?? typeof(Texture2D));
		}

		public bool Contains(string name) { return true; }

		public void Unload(bool unloadAllLoadedObjects)
		{
			destroyed = true;
		}
	}

	public static class Caching
	{
		internal static Dictionary<string, int> versions = new Dictionary<string, int>();

		public static bool enabled = true;

		public static bool IsVersionCached(string url, int version)
		{
			int v;
			return versions.TryGetValue(url, out v) && v == version;
		}

		public static bool CleanCache()
		{
			versions.Clear();
			return true;
		}
	}
}
