using System.IO;
using System.Net.Sockets;
using Host;
using ServerStandIns;
using UnityEngine;
using Xunit;

// The start's jobs (host/GameStart.cs): log in through the web server stand-in and go where
// Login leads, through the game's own screens.
[Collection("engine")]
public class StartTest
{
	static void Run(string login, System.Action<GameWebServer> job)
	{
		using (GameWebServer server = new GameWebServer())
		using (JasmineServer jasmine = new JasmineServer(0, server.State)) {
			try {
				GameStart.Begin(login, GameStart.FirstScene, server, jasmine);
				job(server);
			} finally {
				// End runs in the finally, so a failed assertion inside the job still stops the
				// game before the next test in the "engine" collection.
				GameStart.End();
			}
		}
	}

	// Login → update screen (with the server's news) → PLAY → world map with the server's quests.
	static void ToWorldMap()
	{
		// Each RunUntil limit here (300, 60) is a count of frames, and the Assert fails if the
		// condition isn't met within it.
		Assert.True(EngineLoop.RunUntil(() => Application.loadedLevelName == "UpdateGame", 300));
		Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("PLAY"), 300));
		Assert.True(GUIRecord.ShowsPart("Welcome to the stand-in server"));
		GUIRecord.Press("PLAY");
		Assert.True(EngineLoop.RunUntil(() => Application.loadedLevelName == "WorldMap", 300));
		// The first-time help may not appear, so the RunUntil result is not asserted, and a world
		// map without help still passes.
		if (EngineLoop.RunUntil(() => GUIRecord.Shows("OK"), 60))
			GUIRecord.Press("OK");   // the world map's first-time help
		Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("hero12") && GUIRecord.Shows("hero16") && GUIRecord.Shows("hero3"), 300));
	}

	// The number (for GUIRecord.PressAt) of the first button drawn after the texture of that name.
	static int ButtonAfter(string texture)
	{
		// Walks the last drawn GUI entries in order, counting Button and Toggle entries, and
		// returns the index of the first one after the named Texture. For example, with the
		// entries Button, Texture hero16, Label, Button, it returns 1. It returns -1 if the
		// texture is never drawn or no button follows it.
		int button = 0;
		bool seen = false;
		foreach (GUIRecord.Entry e in GUIRecord.Last) {
			seen |= e.kind == "Texture" && e.text == texture;
			if (e.kind == "Button" || e.kind == "Toggle") {
				if (seen)
					return button;
				button++;
			}
		}
		return -1;
	}

	[Fact]
	public void ExistingPlayerLogsInAndReachesTheWorldMapWithTheServersQuests()
	{
		Run("demo", delegate(GameWebServer server) {
			Assert.True(EngineLoop.RunUntil(() => Application.loadedLevelName == "UpdateGame", 300));
			Assert.Equal("Demo", GameManager.Instance.playerName);
			Assert.Equal(1200, GameManager.GetPlayerMoney());
			ToWorldMap();
			// Reaching the world map must have sent a world.php request.
			Assert.Contains(server.Requests, r => r.StartsWith("world.php"));
		});
	}

	[Fact]
	public void AcceptingAQuestLoadsTheMatchAgainstTheQuestsDeck()
	{
		Run("demo", delegate(GameWebServer server) {
			ToWorldMap();
			// The button drawn after the hero16 texture opens that quest, which must then report
			// qid 2 and an enemy deck led by card 16.
			GUIRecord.PressAt(ButtonAfter("hero16"));
			Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("ACCEPT"), 60));
			Assert.True(GUIRecord.Shows("The haunted crypt"));
			Assert.Equal(2, GameManager.qid);
			Assert.Equal(16, GameManager.GetEnemyDeck()[0]);
			GUIRecord.Press("ACCEPT");
			Assert.True(EngineLoop.RunUntil(() => Application.loadedLevelName == "Gameplay", 60));
		});
	}

	[Fact]
	public void TheDailyRewardShowsItsCardWhenOneIsDue()
	{
		Run("demo", delegate(GameWebServer server) {
			// This is set before login, so the client sees a reward as due from the start.
			server.State.DailyRewardCard = 30;
			ToWorldMap();
			Assert.True(GameManager.Instance.playerDailyRewardAvailable);
			GUIRecord.PressAt(ButtonAfter("heroReward"));
			Assert.True(EngineLoop.RunUntil(() => Application.loadedLevelName == "DailyReward", 60));
			if (EngineLoop.RunUntil(() => GUIRecord.Shows("OK"), 60))
				GUIRecord.Press("OK");   // the first-time help
			Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("open the chest for your daily reward"), 60));
			DailyReward screen = GameObject.Find("DailyReward").GetComponent<DailyReward>();
			// The chest is pressed by sending OnPress to its object rather than through GUIRecord.
			screen.chest.SendMessage("OnPress", true);
			Assert.True(EngineLoop.RunUntil(() => screen.card.activeSelf && GUIRecord.Shows("OK"), 300));
			Assert.Equal(30, screen.card.GetComponent<BasicCard>().cardNumberAndSet);
			Assert.False(server.State.Players["demo"].dailyRewardDue);
			GUIRecord.Press("OK");
			Assert.True(EngineLoop.RunUntil(() => Application.loadedLevelName == "WorldMap", 60));
		});
	}

	// The real-time server stand-in: two players in a room get START, each other's moves and chat;
	// the moves join the game's history that lobby.php's ping answers.
	[Fact]
	public void TheRealTimeStandInRelaysMovesBetweenTheTwoPlayersOfAGame()
	{
		// Uses a fresh state with no web server, where game 7 is already started between demo and
		// rival.
		GameServerState state = new GameServerState();
		state.Games.Add(new LobbyGame { id = 7, player1 = state.Players["demo"], player2 = state.Players["rival"], state = "started" });
		using (JasmineServer jasmine = new JasmineServer(0, state))
		using (TcpClient a = new TcpClient("127.0.0.1", jasmine.Port))
		using (TcpClient b = new TcpClient("127.0.0.1", jasmine.Port)) {
			// The 5-second read timeout makes a missing reply throw instead of hanging the test.
			a.ReceiveTimeout = b.ReceiveTimeout = 5000;
			StreamReader ra = new StreamReader(a.GetStream()), rb = new StreamReader(b.GetStream());
			// AutoFlush sends each command at once, and NewLine "\n" ends each command with a bare
			// line feed.
			StreamWriter wa = new StreamWriter(a.GetStream()) { AutoFlush = true, NewLine = "\n" };
			StreamWriter wb = new StreamWriter(b.GetStream()) { AutoFlush = true, NewLine = "\n" };
			wa.WriteLine("LOGIN|Demo");
			Assert.Equal("LOGIN|OK", ra.ReadLine());
			wa.WriteLine("JOIN|7|player");
			Assert.Equal("JOIN|OK", ra.ReadLine());
			// Demo moves before Rival has even logged in.
			wa.WriteLine("MOVE|Demo,endTurn,0,none,-1,1");
			wb.WriteLine("LOGIN|Rival");
			Assert.Equal("LOGIN|OK", rb.ReadLine());
			System.Threading.Thread.Sleep(100);
			wb.WriteLine("JOIN|7|player");
			Assert.Equal("JOIN|OK", rb.ReadLine());
			// On joining, Rival first gets the stored move, then START. Demo also gets START once
			// both players are in.
			Assert.Equal("MOVE|Demo,endTurn,0,none,-1,1", rb.ReadLine());   // the earlier move first
			Assert.Equal("START", rb.ReadLine());
			Assert.Equal("START", ra.ReadLine());
			wb.WriteLine("CHAT|hello");
			Assert.Equal("CHAT|Rival|hello", ra.ReadLine());
			// Only the move is recorded in the game's history, not the chat.
			Assert.Equal(new[] { "Demo,endTurn,0,none,-1,1" }, state.Games[0].moves.ToArray());
		}
	}

	[Fact]
	public void NewPlayerChoosesAHeroFirst()
	{
		Run("someone-new", delegate(GameWebServer server) {
			Assert.True(EngineLoop.RunUntil(() => Application.loadedLevelName == "ChooseHero", 300));
			Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("NEXT"), 60));
			GUIRecord.Press("NEXT");
			Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("SUBMIT"), 60));
			// Submitting before any name is typed keeps the player on ChooseHero with the length
			// message.
			GUIRecord.Press("SUBMIT");
			Assert.True(EngineLoop.RunUntil(() => GUIRecord.ShowsPart("at least 3 characters"), 60));
			Assert.Equal("ChooseHero", Application.loadedLevelName);
			GUIRecord.Type("Newcomer");
			// One engine frame passes between typing the name and pressing SUBMIT.
			EngineLoop.Step();
			GUIRecord.Press("SUBMIT");
			Assert.True(EngineLoop.RunUntil(() => Application.loadedLevelName == "UpdateGame", 300));
			Assert.Equal("Newcomer", GameManager.Instance.playerName);
			// The new player starts with a 31-card deck.
			Assert.Equal(31, GameManager.GetPlayerDeck().Count);
		});
	}
}
