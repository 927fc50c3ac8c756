// Stand-in for the game's web server: tournament.php (the tournaments of the Lobby and the
// Tournaments screen, and the draft of a draft tournament), in the formats GameManager.cs,
// Tournament.cs and DraftMode.cs read. Entry fees and rewards are Shadow Crystals (as the screens
// tell). A tournament match is a lobby.php game (type "tournament", the tournament's match
// password): its result, posted by the players' end_game, moves the winner on in the bracket.
// A draft deals each player 6 packs of DraftPackSize cards (allies and items of the first set);
// the packs pass around, one pick a player a turn, then each player sends a 30-card deck.
using System;
using System.Collections.Generic;

namespace ServerStandIns
{
	public class TourGame
	{
		public int round, wins1, wins2;
		public PlayerRecord player1, player2;   // null: not known yet
		public LobbyGame game;
		public string state = "waiting";        // waiting, playing, finished
		public PlayerRecord winner;
	}

	public class TourRecord
	{
		public int id, size, round, fee;
		public string type, pw = string.Empty, state = "waiting", created, matchPass;   // waiting, drafting, playing, finished
		public List<PlayerRecord> players = new List<PlayerRecord>();
		public Dictionary<PlayerRecord, string> decks = new Dictionary<PlayerRecord, string>();
		public List<string> chat = new List<string>();
		public List<TourGame> games = new List<TourGame>();
		public PlayerRecord champion;
		// Draft: each player's packs ('#' between packs, ',' between cards), the picks of each turn
		// ("pack:card" → card per player index), the last turn every player picked and the next one.
		public List<string> packs = new List<string>();
		public Dictionary<string, int[]> picks = new Dictionary<string, int[]>();
		public int doneCard = -1, nextPack, nextCard;
		public string donePicks;
	}

	public partial class GameServerState
	{
		public List<TourRecord> Tours = new List<TourRecord>();
		public int DraftPackSize = 5;
		int nextTourId = 1;

		public TourRecord Tour(int id)
		{
			return Tours.Find(delegate(TourRecord t) { return t.id == id; });
		}

		static int TourFee(string type)
		{
			return type.Contains("draft") ? 700 : type.Contains("meltdown") ? 500 : 100;
		}

		string Tournament(PlayerRecord p, Dictionary<string, string> f)
		{
			string action = Str(f, "a");
			if (action == "create") {
				int size = Int(f, "size");
				string type = Str(f, "type");
				if (size != 4 && size != 8)
					return "KO Tournament Minimum Size is 4 Players And Maximum Size is 8 Players";
				if (!type.StartsWith("tournament/"))
					return "KO Unknown tournament type.";
				TourRecord nt = new TourRecord();
				nt.id = nextTourId++;
				nt.size = size;
				nt.type = type;
				nt.pw = Str(f, "pw");
				nt.fee = TourFee(type);
				nt.matchPass = "tour" + nt.id;
				nt.created = DateTime.UtcNow.ToString(DateFormat);
				string refused = TourJoin(p, nt, Str(f, "deck"));
				if (refused != null)
					return refused;
				Tours.Add(nt);
				return Lines("OK", nt.id);
			}
			TourRecord t = Tour(Int(f, "tour_id"));
			if (t == null)
				return "KO This tournament no longer exists.";
			TourRefresh(t);
			int me = t.players.IndexOf(p);
			switch (action) {
			case "join":
				if (Str(f, "observe") == "1")
					return "OK";
				if (me >= 0)
					return "OK";
				if (t.state != "waiting" || t.players.Count >= t.size)
					return "KO This tournament has already started.";
				if (t.pw != string.Empty && t.pw != Str(f, "pw"))
					return "KO Wrong password.";
				return TourJoin(p, t, Str(f, "deck")) ?? "OK";
			case "start":
				if (me != 0)
					return "KO Only the host can start the tournament.";
				if (t.state != "waiting" || t.players.Count < t.size)
					return "KO The tournament is not full yet.";
				if (t.type.Contains("normal")) {
					TourPlay(t);
				} else {
					t.state = "drafting";
					for (int i = 0; i < t.players.Count; i++)
						t.packs.Add(TourPacks(t.type.Contains("draft")));
				}
				t.chat.Add("(System) The tournament has started.");
				return "OK";
			case "update":
				return TourUpdate(t);
			case "leave":
				if (me >= 0 && t.state == "waiting") {
					t.players.Remove(p);
					t.decks.Remove(p);
					p.crystals += t.fee;
					t.chat.Add("(System) " + p.name + " left.");
					if (t.players.Count == 0)
						Tours.Remove(t);
				}
				return "OK";
			case "chat":
				t.chat.Add(p.name + ": " + Uri.UnescapeDataString(Str(f, "text").Replace('+', ' ')));
				return "OK";
			case "start_match":
				return TourStartMatch(p, t, Int(f, "opponent_id"));
			case "check_start":
				return t.state == "drafting" && me >= 0 && !t.decks.ContainsKey(p) ? "OK" : "KO";
			case "game_mode":
				return Lines("OK", t.type);
			case "get_tour_info":
				string players = string.Empty;
				foreach (PlayerRecord x in t.players)
					players += x.id + ":" + x.name + "#";
				return Lines(string.Join("&&&", t.packs.ToArray()), players);
			case "choose_card":
				return TourPick(p, t, me, Int(f, "pack"), Int(f, "card_index"), Int(f, "card"));
			case "get_cards":
				if (t.doneCard != Int(f, "card_index") || t.donePicks == null)
					return "KO Waiting for the other players.";
				return Lines("OK", t.donePicks, t.nextPack, t.nextCard);
			case "choose_deck":
				if (me < 0 || t.state != "drafting")
					return "KO You are not drafting in this tournament.";
				if (Str(f, "deck").Split(',').Length < 30)
					return "KO You must have 30 cards at least.";
				t.decks[p] = Str(f, "deck");
				if (t.decks.Count == t.players.Count)
					TourPlay(t);
				return "OK";
			}
			return "KO Unknown tournament action.";
		}

		// Takes the entry fee; a normal tournament keeps the player's deck. null when joined.
		string TourJoin(PlayerRecord p, TourRecord t, string deck)
		{
			if (p.name == string.Empty)
				return "KO Choose a hero first.";
			if (p.crystals < t.fee)
				return "KO You need " + t.fee + " Shadow Crystals to enter this tournament.";
			p.crystals -= t.fee;
			t.players.Add(p);
			if (t.type.Contains("normal"))
				t.decks[p] = deck;
			t.chat.Add("(System) " + p.name + " joined.");
			return null;
		}

		// A player's packs: draft, 6 packs of allies and items; meltdown, 4 packs of 14 cards and a hero.
		string TourPacks(bool draft)
		{
			List<string> packs = new List<string>();
			for (int i = 0; i < (draft ? 6 : 4); i++) {
				List<int> cards = new List<int>();
				for (int j = 0; j < (draft ? DraftPackSize : 14); j++)
					cards.Add(21 + random.Next(20));
				if (!draft)
					cards.Add(1 + random.Next(11));
				packs.Add(Join(cards));
			}
			return string.Join("#", packs.ToArray());
		}

		// A draft pick; once every player picked this turn, the next turn is the next card of the
		// pack, or the first card of the next pack (6: the draft is over, the decks are chosen).
		string TourPick(PlayerRecord p, TourRecord t, int me, int pack, int cardIndex, int card)
		{
			if (me < 0 || t.state != "drafting")
				return "KO You are not drafting in this tournament.";
			string key = pack + ":" + cardIndex;
			int[] turn;
			if (!t.picks.TryGetValue(key, out turn))
				t.picks[key] = turn = new int[t.players.Count];
			if (turn[me] == 0 && card != 0)
				p.library.Add(card);
			turn[me] = card;
			if (Array.IndexOf(turn, 0) < 0) {
				t.doneCard = cardIndex;
				t.donePicks = string.Join("#", Array.ConvertAll(turn, delegate(int c) { return c.ToString(); }));
				t.nextPack = cardIndex + 1 < DraftPackSize ? pack : pack + 1;
				t.nextCard = cardIndex + 1 < DraftPackSize ? cardIndex + 1 : 0;
			}
			return "OK";
		}

		// The bracket's first round: the players in order of joining, two by two.
		void TourPlay(TourRecord t)
		{
			t.state = "playing";
			t.round = 1;
			for (int i = 0; i + 1 < t.players.Count; i += 2) {
				TourGame g = new TourGame();
				g.player1 = t.players[i];
				g.player2 = t.players[i + 1];
				t.games.Add(g);
			}
		}

		// The first player to start the match opens its lobby game, the other one joins it.
		string TourStartMatch(PlayerRecord p, TourRecord t, int opponentId)
		{
			TourGame g = t.games.Find(delegate(TourGame x) {
				return x.state == "waiting" && x.player1 != null && x.player2 != null && (x.player1 == p && x.player2.id == opponentId || x.player2 == p && x.player1.id == opponentId);
			});
			if (g == null)
				return "KO There is no match to start.";
			string deck = t.decks.ContainsKey(p) ? t.decks[p] : p.deck;
			if (g.game == null) {
				g.game = new LobbyGame();
				g.game.id = nextGameId++;
				g.game.type = "tournament";
				g.game.pw = t.matchPass;
				g.game.player1 = p;
				g.game.deck1 = Shuffled(deck);
				g.game.created = DateTime.UtcNow.ToString(DateFormat);
				Games.Add(g.game);
			} else if (g.game.player1 != p) {
				Join(p, g.game, deck);
				g.state = "playing";
			}
			return Lines("OK", g.game.id);
		}

		// Reads the results of the tournament's lobby games: the winner moves on to its place in the
		// next round (whose matches open with the first result of the round); the last winner is champion.
		void TourRefresh(TourRecord t)
		{
			foreach (TourGame g in t.games.ToArray()) {
				if (g.state == "finished" || g.game == null || g.game.state != "finished")
					continue;
				g.state = "finished";
				g.winner = g.game.victor == g.player2.name ? g.player2 : g.player1;
				if (g.winner == g.player1) g.wins1++; else g.wins2++;
				List<TourGame> round = t.games.FindAll(delegate(TourGame x) { return x.round == g.round; });
				if (round.Count == 1) {
					t.state = "finished";
					t.champion = g.winner;
					g.winner.crystals += t.size == 4 ? 250 : 500;
					(g.winner == g.player1 ? g.player2 : g.player1).crystals += t.size == 4 ? 100 : 200;
					continue;
				}
				List<TourGame> next = t.games.FindAll(delegate(TourGame x) { return x.round == g.round + 1; });
				for (int i = next.Count; i < round.Count / 2; i++) {
					TourGame n = new TourGame();
					n.round = g.round + 1;
					t.games.Add(n);
					next.Add(n);
				}
				t.round = Math.Max(t.round, g.round + 2);
				int index = round.IndexOf(g);
				if (index % 2 == 0) next[index / 2].player1 = g.winner; else next[index / 2].player2 = g.winner;
			}
		}

		// OK, id;;;size;;;cursize;;;lobby_id;;;round;;;state;;;type;;;champion;;;matchPass, the wait list,
		// the chat, the matches (round:id1:name1:id2:name2 by '#'), one game a line.
		string TourUpdate(TourRecord t)
		{
			List<object> lines = new List<object>();
			lines.Add("OK");
			lines.Add(string.Join(";;;", new string[] { t.id.ToString(), t.size.ToString(), t.players.Count.ToString(), "0", t.round.ToString(),
				t.state, t.type, t.champion == null ? string.Empty : t.champion.id + ":" + t.champion.name, t.matchPass }));
			List<string> wait = new List<string>(), matches = new List<string>();
			foreach (PlayerRecord x in t.players)
				wait.Add(x.id + ":" + x.name);
			lines.Add(string.Join("#", wait.ToArray()));
			lines.Add(Uri.EscapeDataString(string.Join("#", t.chat.ToArray())));
			foreach (TourGame g in t.games)
				matches.Add((g.round + 1) + ":" + TourSide(g.player1) + ":" + TourSide(g.player2));
			lines.Add(string.Join("#", matches.ToArray()));
			foreach (TourGame g in t.games) {
				lines.Add(string.Join(";;;", new string[] { TourSide(g.player1).Split(':')[0], TourSide(g.player2).Split(':')[0],
					g.wins1 + ":" + g.wins2, g.winner == null ? string.Empty : g.winner.id.ToString(),
					g.game == null ? "0" : g.game.id.ToString(), g.state }));
			}
			return Lines(lines.ToArray());
		}

		static string TourSide(PlayerRecord p)
		{
			return p == null ? "0:" : p.id + ":" + p.name;
		}

		// The Lobby's tournament lines (lobby.php a=list):
		// id;;;size;;;cursize;;;lobby_id;;;host;;;round;;;state;;;champion;;;created;;;needPw;;;type.
		List<object> TourList()
		{
			List<object> lines = new List<object>();
			foreach (TourRecord t in Tours)
				lines.Add(string.Join(";;;", new string[] { t.id.ToString(), t.size.ToString(), t.players.Count.ToString(), "0",
					t.players.Count > 0 ? t.players[0].name : string.Empty, t.round.ToString(), t.state,
					t.champion == null ? string.Empty : t.champion.name, t.created, t.pw == string.Empty ? "0" : "1", t.type }));
			return lines;
		}
	}
}
