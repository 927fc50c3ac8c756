// Stand-in for the SmartFox "Jasmine" real-time server (BuildConfig.jasmineServer/jasminePort):
// a TCP server on 127.0.0.1 that joins clients in a room per game and relays their moves and chat.
// One UTF-8 line per message, fields joined by '|'.
// Client to server: LOGIN|name, JOIN|game|player (or observer), MOVE|move, CHAT|text, END|victor,
// PING, LEAVE. Server to client: LOGIN|OK (LOGIN|KO|reason), JOIN|OK, START (when both players
// are in the room), MOVE|move, CHAT|name|text, END|victor, PING, LEFT|name. MOVE, CHAT and PING
// go to the others in the room, END to everyone; a joiner first gets the room's earlier moves.
// Moves also join the game's history in the web server stand-in's state, when given.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ServerStandIns
{
	public class JasmineServer : IDisposable
	{
		class Client
		{
			public TcpClient tcp;
			public StreamWriter writer;
			public string name;
			public int room;
			public bool observer;
		}

		class Room
		{
			public List<Client> members = new List<Client>();
			public List<string> moves = new List<string>();
			public bool started;
		}

		TcpListener listener;
		GameServerState state;
		List<Client> clients = new List<Client>();
		Dictionary<int, Room> rooms = new Dictionary<int, Room>();
		public int Port;

		// Listens on 127.0.0.1:port (0: a free port).
		public JasmineServer(int port = 0, GameServerState state = null)
		{
			this.state = state;
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			Thread t = new Thread(Accept);
			t.IsBackground = true;
			t.Start();
		}

		void Accept()
		{
			while (true) {
				TcpClient tcp;
				try {
					tcp = listener.AcceptTcpClient();
				} catch (Exception) {
					return;
				}
				Client c = new Client();
				c.tcp = tcp;
				c.writer = new StreamWriter(tcp.GetStream(), new UTF8Encoding(false));
				c.writer.NewLine = "\n";
				c.writer.AutoFlush = true;
				lock (clients)
					clients.Add(c);
				Thread t = new Thread(delegate() { Serve(c); });
				t.IsBackground = true;
				t.Start();
			}
		}

		void Serve(Client c)
		{
			try {
				StreamReader reader = new StreamReader(c.tcp.GetStream(), Encoding.UTF8);
				string line;
				while ((line = reader.ReadLine()) != null)
					lock (clients)
						Receive(c, line);
			} catch (Exception) {
			}
			lock (clients) {
				Leave(c);
				clients.Remove(c);
			}
			c.tcp.Close();
		}

		void Receive(Client c, string line)
		{
			string[] f = line.Split(new char[] { '|' }, 3);
			string arg = f.Length > 1 ? f[1] : string.Empty;
			Room room;
			rooms.TryGetValue(c.room, out room);
			switch (f[0]) {
			case "LOGIN":
				if (arg == string.Empty) {
					Send(c, "LOGIN|KO|No name given");
					break;
				}
				c.name = arg;
				Send(c, "LOGIN|OK");
				break;
			case "JOIN":
				int id;
				if (c.name == null || !int.TryParse(arg, out id)) {
					Send(c, "JOIN|KO");
					break;
				}
				Leave(c);
				if (!rooms.TryGetValue(id, out room))
					rooms[id] = room = new Room();
				c.room = id;
				c.observer = f.Length > 2 && f[2] == "observer";
				room.members.Add(c);
				Send(c, "JOIN|OK");
				foreach (string move in room.moves)
					Send(c, "MOVE|" + move);
				if (!room.started && room.members.FindAll(delegate(Client m) { return !m.observer; }).Count >= 2) {
					room.started = true;
					ToRoom(room, null, "START");
				} else if (room.started) {
					Send(c, "START");
				}
				break;
			case "MOVE":
				if (room == null || c.observer)
					break;
				room.moves.Add(arg);
				if (state != null)
					state.AddMove(c.room, arg);
				ToRoom(room, c, "MOVE|" + arg);
				break;
			case "CHAT":
				if (room != null)
					ToRoom(room, c, "CHAT|" + c.name + "|" + arg);
				break;
			case "PING":
				if (room != null)
					ToRoom(room, c, "PING");
				break;
			case "END":
				if (room != null)
					ToRoom(room, null, "END|" + arg);
				break;
			case "LEAVE":
				Leave(c);
				break;
			}
		}

		void Leave(Client c)
		{
			Room room;
			if (c.room == 0 || !rooms.TryGetValue(c.room, out room))
				return;
			room.members.Remove(c);
			c.room = 0;
			ToRoom(room, null, "LEFT|" + c.name);
		}

		void ToRoom(Room room, Client except, string line)
		{
			foreach (Client m in room.members.ToArray())
				if (m != except)
					Send(m, line);
		}

		static void Send(Client c, string line)
		{
			try {
				c.writer.WriteLine(line);
			} catch (Exception) {
			}
		}

		public void Dispose()
		{
			listener.Stop();
			lock (clients)
				foreach (Client c in clients.ToArray())
					c.tcp.Close();
		}
	}
}
