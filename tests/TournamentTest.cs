using System.Collections.Generic;
using Host;
using ServerStandIns;
using UnityEngine;
using Xunit;

// Tournaments (Tournament.cs, TournamentDraftmode.cs, tournament.php): demo's client goes through
// the Lobby; the other players post to the server stand-in's pages as their clients would.
[Collection("engine")]
public class TournamentTest
{
	static void Run(System.Action<GameWebServer> job)
	{
		using (GameWebServer server = new GameWebServer())
		using (JasmineServer jasmine = new JasmineServer(0, server.State)) {
			try {
				foreach (string login in new[] { "carol", "dave" })
					server.State.GiveHero(server.State.AddPlayer(login), char.ToUpper(login[0]) + login.Substring(1), 3);
				GameStart.Begin("demo", GameStart.FirstScene, server, jasmine);
				job(server);
			} finally {
				// The six-pack draft test raises the time scale to 10, so it is put back here.
				Time.timeScale = 1f;
				GameManager.tid = 0;
				GameStart.End();
			}
		}
	}

	/// <summary>
	/// Each field is written as "key=value" and split on '=', so "tour_id=5" sets f["tour_id"] to
	/// "5". A later duplicate key overwrites an earlier one, and a "login=" field would replace the
	/// login. The page's reply text is returned, and the call to Handle is made under a lock on
	/// State.
	/// </summary>
	static string Post(GameWebServer server, string login, string page, params string[] fields)
	{
		Dictionary<string, string> f = new Dictionary<string, string> { { "login", login } };
		foreach (string kv in fields)
			f[kv.Split('=')[0]] = kv.Split('=')[1];
		lock (server.State)
			return server.State.Handle(page, f);
	}

	// Login → world map → MENU → Lobby.
	static void ToLobby()
	{
		// The limit is larger here because the client first passes through login and the update
		// screen.
		Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("PLAY"), 600));
		GUIRecord.Press("PLAY");
		// Waits for either MENU or OK, since the world map's first-time help may cover the menu.
		Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("MENU") || GUIRecord.Shows("OK"), 300));
		if (GUIRecord.Shows("OK"))
			GUIRecord.Press("OK");
		Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("MENU"), 60));
		GUIRecord.Press("MENU");
		Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("Lobby"), 60));
		GUIRecord.Press("Lobby");
		Assert.True(EngineLoop.RunUntil(() => Application.loadedLevelName == "Lobby" && GUIRecord.Shows("Create Game"), 300));
		if (EngineLoop.RunUntil(() => GUIRecord.Shows("OK"), 30))
			GUIRecord.Press("OK");   // the Lobby's first-time help
		Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("Create Game"), 60));
	}

	static void Press(string label, int frames = 60)
	{
		// If the label never appears, the failure message names it, gives the current scene and
		// dumps the last drawn GUI from Screen.
		Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows(label), frames), label + " in " + Application.loadedLevelName + ": " + Screen());
		GUIRecord.Press(label);
	}

	static string Screen()
	{
		string r = "";
		// Each entry is written as "kind text | ", for example "Button PLAY | Label Demo | ".
		foreach (GUIRecord.Entry e in GUIRecord.Last) r += e.kind + " " + e.text + " | ";
		return r;
	}

	static void CreateTournament()
	{
		ToLobby();
		Press("Create Game");
		Press("normal");
		Press("constructed tournament");
		Press("8 players");
		// Ends with a 4-player tournament, which the four logins exactly fill.
		Press("4 players");
		Press("Start Game");
	}

	[Fact]
	public void FourPlayersJoinTheHostStartsTheBracketPairsThemAndTheMatchWinnerMovesOn()
	{
		Run(delegate(GameWebServer server) {
			CreateTournament();
			Assert.True(EngineLoop.RunUntil(() => Application.loadedLevelName == "Tournaments", 300));
			TourRecord t = server.State.Tours[0];
			Assert.Equal("tournament/normal", t.type);
			foreach (string login in new[] { "rival", "carol", "dave" })
				Assert.Equal("OK", Post(server, login, "tournament.php", "a=join", "tour_id=" + t.id, "deck=1,21,22"));
			Press("START", 600);
			// The bracket shows rival and dave, and the client's first opponent is rival.
			Assert.True(GUIRecord.ShowsPart("Rival") && GUIRecord.ShowsPart("Dave"));
			Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("Start Match"), 600));
			Assert.True(GUIRecord.Shows("Demo") && GUIRecord.Shows("Rival") && GUIRecord.Shows("Carol") && GUIRecord.Shows("Waiting ..."));
			string rival = server.State.Players["rival"].id.ToString(), demo = server.State.Players["demo"].id.ToString();
			Assert.Equal(rival, GameManager.tournamentInfo.opponentID());
			GUIRecord.Press("Start Match");
			// Demo has pressed Start Match first, then rival starts the match naming demo's id.
			Assert.StartsWith("OK", Post(server, "rival", "tournament.php", "a=start_match", "tour_id=" + t.id, "opponent_id=" + demo));
			Assert.True(EngineLoop.RunUntil(() => Application.loadedLevelName == "Gameplay", 300));
			Assert.Equal(t.games[0].game.id, GameManager.mid);
			Assert.Equal("playing", t.games[0].state);
			// Rival loses; the end of the match (Gameplay's part) brings demo to Victory, then the bracket.
			Assert.StartsWith("OK", Post(server, "rival", "lobby.php", "a=end_game", "game_id=" + GameManager.mid, "result=loss"));
			// The test loads Victory itself, in place of the end of the match in Gameplay.
			GameManager.LoadScene("Victory");
			Assert.True(EngineLoop.RunUntil(() => Application.loadedLevelName == "Tournaments", 600));
			Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("Opponent Is Not Ready"), 600));
			// After the win, the bracket string ends with a "#2:" entry carrying demo's id and
			// name.
			Assert.EndsWith("#2:" + demo + ":Demo:0:", GameManager.tournamentInfo.matches);
			// The pair key is demo's id followed by rival's id, and it records the win as "1:0".
			Assert.Equal("1:0", GameManager.tournamentInfo.ListTournamentGame[demo + rival].ratio);
		});
	}

	[Fact]
	public void ATournamentIsRefusedWithoutTheEntryFee()
	{
		Run(delegate(GameWebServer server) {
			server.State.Players["demo"].crystals = 50;
			CreateTournament();
			Assert.True(EngineLoop.RunUntil(() => GUIRecord.ShowsPart("You need 100 Shadow Crystals"), 300));
			Assert.Equal("Lobby", Application.loadedLevelName);
			Assert.Empty(server.State.Tours);
		});
	}

	// Rival opens a 4-player draft tournament, demo joins it from the Lobby's list, rival starts it:
	// demo's waiting room opens the draft.
	static TournamentDraftMode ToDraft(GameWebServer server)
	{
		foreach (PlayerRecord p in server.State.Players.Values)
			p.crystals = 700;
		// The new tournament's id is taken from the second line of the create reply.
		string id = Post(server, "rival", "tournament.php", "a=create", "size=4", "type=tournament/draft").Split('\n')[1];
		Post(server, "carol", "tournament.php", "a=join", "tour_id=" + id);
		Post(server, "dave", "tournament.php", "a=join", "tour_id=" + id);
		ToLobby();
		Press("Tournaments");
		// Demo joins by pressing the waiting tournament in the Lobby's list, which makes it the
		// fourth player.
		Press("waiting", 300);
		Assert.True(EngineLoop.RunUntil(() => Application.loadedLevelName == "Tournaments", 300));
		// Rival starts the tournament only after demo's client has reached the Tournaments scene.
		Assert.Equal("OK", Post(server, "rival", "tournament.php", "a=start", "tour_id=" + id));
		Assert.True(EngineLoop.RunUntil(() => Application.loadedLevelName == "MeltdownSelect" && DraftMode.Instance.tournamentDraft != null, 900), Application.loadedLevelName + Screen());
		return DraftMode.Instance.tournamentDraft;
	}

	// The others' picks of the turn demo is on (demo is the last of four).
	static void OthersPick(GameWebServer server, TourRecord t, int pack, int card)
	{
		// Each of the other three always takes card 21 at the given turn, named by pack and
		// card_index.
		foreach (string login in new[] { "rival", "carol", "dave" })
			Post(server, login, "tournament.php", "a=choose_card", "tour_id=" + t.id, "pack=" + pack, "card_index=" + card, "card=21");
	}

	[Fact]
	public void ADraftPickTimesOutToARandomCardAndThePacksPassOn()
	{
		Run(delegate(GameWebServer server) {
			TournamentDraftMode draft = ToDraft(server);
			TourRecord t = server.State.Tours[0];
			// Demo is the fourth drafter, so its pick sits at index 3 of each turn's array, where
			// 0 means no pick yet.
			Assert.Equal(3, draft.ownIndex);
			Assert.True(GUIRecord.Shows("CHOOSING CARDS FOR YOUR LIBRARY"));
			List<int> mine = new List<int>();
			// Demo's first pack is the part of packs[3] before the first '#', read as
			// comma-separated card numbers.
			foreach (string c in t.packs[3].Split('#')[0].Split(','))
				mine.Add(int.Parse(c));
			// Demo doesn't pick, so no pick may appear in the first 900 frames, but one must
			// appear within the next 180 frames.
			Assert.False(EngineLoop.RunUntil(() => t.picks.ContainsKey("0:0") && t.picks["0:0"][3] != 0, 30 * 30));
			Assert.True(EngineLoop.RunUntil(() => t.picks.ContainsKey("0:0") && t.picks["0:0"][3] != 0, 6 * 30));
			// The timed-out pick is a card from demo's own pack.
			Assert.Contains(t.picks["0:0"][3], mine);
			Assert.True(GUIRecord.Shows("CARD SELECTED : " + t.picks["0:0"][3]));
			OthersPick(server, t, 0, 0);
			Assert.True(EngineLoop.RunUntil(() => draft.currentCardIndex == 1, 300));
			// After the others pick, the draft moves to card 1 and its Time_Out reads 33.
			Assert.Equal(33, draft.Time_Out);
		});
	}

	[Fact]
	public void AfterSixPacksTheDraftSendsA30CardDeckAndTheBracketOpens()
	{
		Run(delegate(GameWebServer server) {
			TournamentDraftMode draft = ToDraft(server);
			TourRecord t = server.State.Tours[0];
			// A 10-times time scale makes each timed-out pick of demo's come sooner; Run restores
			// the scale.
			Time.timeScale = 10f;
			// Covers 6 packs of DraftPackSize turns each, with turns keyed "pack:card" as in
			// t.picks.
			for (int pack = 0; pack < 6; pack++)
				for (int card = 0; card < server.State.DraftPackSize; card++) {
					string turn = pack + ":" + card;
					Assert.True(EngineLoop.RunUntil(() => t.picks.ContainsKey(turn) && t.picks[turn][3] != 0, 600), turn);
					OthersPick(server, t, pack, card);
				}
			PlayerRecord demo = server.State.Players["demo"];
			Assert.True(EngineLoop.RunUntil(() => t.decks.ContainsKey(demo), 900));
			string[] deck = t.decks[demo].Split(',');
			Assert.Equal(30, deck.Length);
			// Demo's submitted deck has 30 cards, and its first entry is between 1 and 20.
			Assert.InRange(int.Parse(deck[0]), 1, 20);
			// The others submit demo's last 29 cards behind card 1.
			string others = string.Join(",", new List<string>(deck).GetRange(1, 29));
			foreach (string login in new[] { "rival", "carol", "dave" })
				Assert.Equal("OK", Post(server, login, "tournament.php", "a=choose_deck", "tour_id=" + t.id, "deck=1," + others));
			// The bracket opens only after all four decks are in, and the tournament becomes
			// "playing".
			Assert.True(EngineLoop.RunUntil(() => Application.loadedLevelName == "Tournaments" && GUIRecord.Shows("Start Match"), 900));
			Assert.Equal("playing", t.state);
		});
	}
}
