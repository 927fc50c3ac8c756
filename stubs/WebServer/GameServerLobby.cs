// Stand-in for the game's web server: lobby.php (multiplayer games and friends) and message.php
// (the players' messages), in the formats GameManager.cs and Message.cs read. The moves of a
// game come from the real-time server stand-in (JasmineServer) through AddMove.
using System;
using System.Collections.Generic;

namespace ServerStandIns
{
	/// <summary>
	/// Keeps multiplayer games and mail in lists on the shared GameServerState and answers lobby
	/// and message requests with newline-joined replies that start with OK, or with KO and a
	/// reason. Lobby picks its branch from the a field. Create and quick make a game, though quick
	/// first joins someone else's waiting normal game that has no password. Join moves a game to
	/// building for meltdown or to playing otherwise, and send_deck, leave and EndGame carry it on
	/// to playing and finished. EndGame pays gold, experience and rating once per login. Messages
	/// charges 10 gold to send and recounts unread messages after a read, delete or send.
	/// </summary>
	public class LobbyGame
	{
		public int id;
		public string type = "normal", pw = string.Empty, state = "waiting", victor = string.Empty, created;
		public PlayerRecord player1, player2;
		public List<int> deck1 = new List<int>(), deck2 = new List<int>();
		public List<string> moves = new List<string>();
		public HashSet<string> awarded = new HashSet<string>();
	}

	public class MessageRecord
	{
		public int id;
		public string sender, owner, subject, content, date;
		public bool read;
	}

	public partial class GameServerState
	{
		public List<LobbyGame> Games = new List<LobbyGame>();
		public List<MessageRecord> Mail = new List<MessageRecord>();
		int nextGameId = 1, nextMessageId = 1;

		public PlayerRecord PlayerNamed(string name)
		{
			foreach (PlayerRecord p in Players.Values)
				if (p.name != string.Empty && string.Equals(p.name, name, StringComparison.OrdinalIgnoreCase))
					return p;
			return null;
		}

		public LobbyGame Game(int id)
		{
			return Games.Find(delegate(LobbyGame g) { return g.id == id; });
		}

		// A move relayed by the real-time server joins the game's history.
		public void AddMove(int gameId, string move)
		{
			lock (this) {
				LobbyGame g = Game(gameId);
				if (g != null)
					g.moves.Add(move);
			}
		}

		// The deck in draw order: the hero first, the rest shuffled.
		List<int> Shuffled(string deck)
		{
			List<int> cards = new List<int>();
			foreach (string s in deck.Split(','))
				if (int.TryParse(s, out int n))
					cards.Add(n);
			for (int i = cards.Count - 1; i > 1; i--) {
				int j = 1 + random.Next(i);
				int t = cards[i]; cards[i] = cards[j]; cards[j] = t;
			}
			return cards;
		}

		string Lobby(PlayerRecord p, Dictionary<string, string> f)
		{
			string action = Str(f, "a");
			LobbyGame g = Game(Int(f, "game_id"));
			switch (action) {
			case "list":
				return LobbyList(p, Str(f, "search"));
			case "create":
			case "quick":
				if (p.name == string.Empty)
					return "KO Choose a hero first.";
				if (action == "quick") {
					g = Games.Find(delegate(LobbyGame x) { return x.state == "waiting" && x.type == "normal" && x.pw == string.Empty && x.player1 != p; });
					if (g != null)
						return Join(p, g, Str(f, "deck"));
				}
				if (action == "create" && Str(f, "type") == "meltdown" && PayMeltdown(p) is string unpaid)
					return unpaid;
				g = new LobbyGame();
				g.id = nextGameId++;
				g.type = action == "quick" ? "normal" : Str(f, "type") == "meltdown" ? "meltdown" : "normal";
				g.pw = Str(f, "pw");
				g.player1 = p;
				g.deck1 = Shuffled(Str(f, "deck"));
				g.created = DateTime.UtcNow.ToString(DateFormat);
				Games.Add(g);
				return Lines("OK", g.id);
			}
			if (action == "friends" || action.StartsWith("friend_"))
				return Friends(p, action, Str(f, "name"));
			if (g == null)
				return "KO This game no longer exists.";
			switch (action) {
			case "join":
				if (g.state != "waiting" || g.player2 != null)
					return "KO This game has already started.";
				if (g.player1 == p)
					return "KO You cannot join your own game.";
				if (g.pw != Str(f, "pw"))
					return "KO Wrong password.";
				if (g.type == "meltdown" && PayMeltdown(p) is string fee)
					return fee;
				return Join(p, g, Str(f, "deck"));
			case "send_deck":
				if (g.player2 != p)
					return "KO You are not in this game.";
				g.deck2 = Shuffled(Str(f, "deck"));
				g.state = "playing";
				return "OK";
			case "observe":
				// The Lobby asks a password only to join a waiting game, so watching needs none.
				return Lines("OK", g.state);
			case "check_game":
				return "OK";
			case "ping":
				return Lines("OK", g.state, g.player1.name, g.player2 == null ? string.Empty : g.player2.name, g.victor,
					Join(g.deck1), Join(g.deck2), string.Join("#", g.moves.ToArray()));
			case "leave":
				if (g.state == "waiting" && g.player1 == p)
					Games.Remove(g);
				else if (g.state == "playing" && (g.player1 == p || g.player2 == p)) {
					g.state = "finished";
					g.victor = (g.player1 == p ? g.player2 : g.player1).name;
				}
				return "OK";
			case "end_game":
				return EndGame(p, g, Str(f, "result"));
			}
			return "KO Unknown lobby action.";
		}

		string Join(PlayerRecord p, LobbyGame g, string deck)
		{
			g.player2 = p;
			if (g.type == "meltdown") {
				g.state = "building";
			} else {
				g.deck2 = Shuffled(deck);
				g.state = "playing";
			}
			return Lines("OK", g.id);
		}

		string LobbyList(PlayerRecord p, string search)
		{
			List<object> lines = new List<object>();
			lines.Add("OK");
			lines.Add("1;;;1;;;Bronze");
			List<LobbyGame> shown = Games.FindAll(delegate(LobbyGame g) {
				return search == string.Empty || g.player1.name.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0
					|| (g.player2 != null && g.player2.name.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0);
			});
			lines.Add(shown.Count);
			foreach (LobbyGame g in shown)
				lines.Add(string.Join(";;;", new string[] { g.id.ToString(), g.state, g.player1.name, g.player1.rating.ToString(),
					g.player2 == null ? string.Empty : g.player2.name, g.player2 == null ? string.Empty : g.player2.rating.ToString(),
					g.victor, g.created, g.pw == string.Empty ? "0" : "1", g.type }));
			lines.AddRange(TourList());
			return Lines(lines.ToArray());
		}

		// result is this player's: victory, loss or draw. Gold and experience are given once a player.
		string EndGame(PlayerRecord p, LobbyGame g, string result)
		{
			if (g.player1 != p && g.player2 != p)
				return "KO You are not in this game.";
			PlayerRecord other = g.player1 == p ? g.player2 : g.player1;
			if (g.state != "finished") {
				g.state = "finished";
				g.victor = result == "victory" ? p.name : result == "loss" && other != null ? other.name : "DRAW";
			}
			int gold = 0, xp = 0, before = p.xp;
			if (g.awarded.Add(p.login)) {
				bool won = g.victor == p.name, draw = g.victor == "DRAW";
				gold = won ? 30 : draw ? 10 : 5;
				xp = won ? 20 : draw ? 10 : 5;
				p.gold += gold;
				p.xp += xp;
				p.rating += won ? 10 : draw ? 0 : -10;
				while (p.xp >= NextLevelXp(p.level))
					p.level++;
			}
			return Lines("OK", gold, xp, before, p.xp, NextLevelXp(p.level), p.gold, p.level);
		}

		string Friends(PlayerRecord p, string action, string name)
		{
			if (action == "friends") {
				List<object> lines = new List<object>();
				lines.Add("OK");
				foreach (KeyValuePair<string, string> fr in p.friends)
					lines.Add(fr.Key + ";;;" + fr.Value);
				return Lines(lines.ToArray());
			}
			PlayerRecord other = PlayerNamed(name);
			if (other == null || other == p)
				return "KO There is no player named " + name + ".";
			switch (action) {
			case "friend_add":
				if (p.friends.ContainsKey(other.name))
					return "KO " + other.name + " is already in your list.";
				p.friends[other.name] = "waiting";
				other.friends[p.name] = "confirm";
				other.friendRequests++;
				return "OK";
			case "friend_accept":
				if (!p.friends.TryGetValue(other.name, out string state) || state != "confirm")
					return "KO No friend request from " + other.name + ".";
				p.friends[other.name] = "friend";
				other.friends[p.name] = "friend";
				p.friendRequests = Math.Max(0, p.friendRequests - 1);
				return "OK";
			case "friend_deny":
			case "friend_cancel":
			case "friend_remove":
				if (p.friends.TryGetValue(other.name, out string was) && was == "confirm")
					p.friendRequests = Math.Max(0, p.friendRequests - 1);
				p.friends.Remove(other.name);
				other.friends.Remove(p.name);
				return "OK";
			}
			return "KO Unknown friend action.";
		}

		// message.php: GetMessages → NULL, or sender;;;subject;;;content;;;date;;;id;;;read records,
		// each ended by ###; Read, Delete (id); SendMessage (owner = the addressee's name, 10 gold).
		string Messages(PlayerRecord p, Dictionary<string, string> f)
		{
			MessageRecord m = Mail.Find(delegate(MessageRecord x) { return x.id == Int(f, "id") && Mine(p, x); });
			switch (Str(f, "action")) {
			case "GetMessages":
				string reply = string.Empty;
				foreach (MessageRecord x in Mail)
					if (Mine(p, x))
						reply += string.Join(";;;", new string[] { x.sender, x.subject, x.content, x.date, x.id.ToString(), x.read ? "1" : "0" }) + "###";
				return reply == string.Empty ? "NULL" : reply;
			case "Read":
				if (m == null)
					return "KO No such message.";
				m.read = true;
				CountUnread(p);
				return "OK";
			case "Delete":
				if (m == null)
					return "KO No such message.";
				Mail.Remove(m);
				CountUnread(p);
				return "OK";
			case "SendMessage":
				PlayerRecord to = PlayerNamed(Str(f, "owner"));
				if (to == null)
					return "KO There is no player named " + Str(f, "owner") + ".";
				if (p.gold < 10)
					return "KO Sending a message costs 10 gold.";
				p.gold -= 10;
				m = new MessageRecord();
				m.id = nextMessageId++;
				m.sender = p.name;
				m.owner = to.name;
				m.subject = Str(f, "subject");
				m.content = Uri.UnescapeDataString(Str(f, "content").Replace('+', ' '));
				m.date = DateTime.UtcNow.ToString(DateFormat);
				Mail.Add(m);
				CountUnread(to);
				return "OK";
			}
			return "KO Unknown message action.";
		}

		static bool Mine(PlayerRecord p, MessageRecord m)
		{
			return string.Equals(m.owner, p.name, StringComparison.OrdinalIgnoreCase);
		}

		void CountUnread(PlayerRecord p)
		{
			p.unreadMessages = Mail.FindAll(delegate(MessageRecord x) { return Mine(p, x) && !x.read; }).Count;
		}
	}
}
