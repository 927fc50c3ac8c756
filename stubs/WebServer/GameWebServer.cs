// Stand-in for the game's web server (BuildConfig.url): a small HTTP server on 127.0.0.1,
// started in-process by the start (host/) and by the tests. It answers the pages the client
// posts to (login.php, award.php, world.php, deck.php, iap.php, news.php) in the format the
// client's own parsing reads (see GameManager.cs), from the state in GameServerState.
// Replies are lines: "OK" then values, or "KO" and the reason. Other GETs (asset bundles under
// BuildConfig.cardsBaseUrl) answer an empty body.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ServerStandIns
{
	public class GameWebServer : IDisposable
	{
		HttpListener listener;
		Thread thread;
		public readonly GameServerState State;
		public int Port;
		// Every request as "page field=value&...", oldest first (for tests and tracing).
		public List<string> Requests = new List<string>();

		// The base URL (no trailing slash), for BuildConfig.url.
		public string Url { get { return "http://127.0.0.1:" + Port; } }

		// Starts listening on 127.0.0.1:port (0: a free port); state null: the seeded state.
		public GameWebServer(int port = 0, GameServerState state = null)
		{
			State = state ?? new GameServerState();
			for (int attempt = 0; ; attempt++) {
				Port = port != 0 ? port : FreePort();
				listener = new HttpListener();
				listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
				try {
					listener.Start();
					break;
				} catch (HttpListenerException) {
					listener.Close();
					if (port != 0 || attempt >= 5)
						throw;
				}
			}
			thread = new Thread(Serve);
			thread.IsBackground = true;
			thread.Start();
		}

		static int FreePort()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int p = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return p;
		}

		void Serve()
		{
			while (listener.IsListening) {
				HttpListenerContext ctx;
				try {
					ctx = listener.GetContext();
				} catch (Exception) {
					return;
				}
				try {
					Answer(ctx);
				} catch (Exception e) {
					Console.WriteLine("Web server stand-in: " + e.Message);
				}
			}
		}

		void Answer(HttpListenerContext ctx)
		{
			string page = ctx.Request.Url.AbsolutePath.TrimStart('/');
			Dictionary<string, string> fields = ParseFields(ctx.Request.Url.Query.TrimStart('?'));
			if (ctx.Request.HasEntityBody) {
				using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
					foreach (KeyValuePair<string, string> f in ParseFields(r.ReadToEnd()))
						fields[f.Key] = f.Value;
			}
			string reply;
			lock (State) {
				Requests.Add(page + " " + Describe(fields));
				reply = State.Handle(page, fields);
			}
			byte[] body = Encoding.UTF8.GetBytes(reply ?? string.Empty);
			ctx.Response.StatusCode = reply == null ? 404 : 200;
			ctx.Response.ContentType = "text/plain; charset=utf-8";
			ctx.Response.ContentLength64 = body.Length;
			ctx.Response.OutputStream.Write(body, 0, body.Length);
			ctx.Response.OutputStream.Close();
		}

		static string Describe(Dictionary<string, string> fields)
		{
			List<string> parts = new List<string>();
			foreach (KeyValuePair<string, string> f in fields)
				parts.Add(f.Key + "=" + f.Value);
			return string.Join("&", parts.ToArray());
		}

		public static Dictionary<string, string> ParseFields(string text)
		{
			Dictionary<string, string> fields = new Dictionary<string, string>();
			foreach (string pair in text.Split('&')) {
				if (pair == string.Empty)
					continue;
				int eq = pair.IndexOf('=');
				string key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
				fields[key] = eq < 0 ? string.Empty : WebUtility.UrlDecode(pair.Substring(eq + 1));
			}
			return fields;
		}

		public void Dispose()
		{
			try {
				listener.Stop();
				listener.Close();
			} catch (Exception) {
			}
		}
	}
}
