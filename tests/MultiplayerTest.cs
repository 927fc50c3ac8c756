using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using Host;
using ServerStandIns;
using UnityEngine;
using Xunit;

// The Lobby and a multiplayer match through the real-time server stand-in. The local client
// ("demo") runs the game's own code; the other players speak the servers' protocol as their
// clients would (GameManager.SFSClient's lines, lobby.php's fields).
[Collection("engine")]
public class MultiplayerTest
{
	// Another client, as the real-time server sees it.
	class Remote : IDisposable
	{
		TcpClient tcp;
		StreamWriter writer;
		public List<string> Got = new List<string>();

		public Remote(string name, int game, string role)
		{
			tcp = new TcpClient("127.0.0.1", GameStart.Jasmine.Port);
			// AutoFlush sends each line at once, and the protocol's lines end in "\n".
			writer = new StreamWriter(tcp.GetStream()) { AutoFlush = true, NewLine = "\n" };
			StreamReader reader = new StreamReader(tcp.GetStream());
			// The reader thread collects every line the server sends. Got is locked because the
			// test reads it at the same time. The exception raised when Dispose closes the socket
			// is swallowed, and the background thread does not keep the process alive.
			new Thread(delegate() {
				try {
					string line;
					while ((line = reader.ReadLine()) != null)
						lock (Got) Got.Add(line);
				} catch (Exception) {
				}
			}) { IsBackground = true }.Start();
			// LOGIN must come before JOIN.
			Send("LOGIN|" + name);
			Send("JOIN|" + game + "|" + role);
		}

		public void Send(string line)
		{
			writer.WriteLine(line);
		}

		public bool Has(string line)
		{
			lock (Got) return Got.Contains(line);
		}

		public void Dispose()
		{
			tcp.Close();
		}
	}

	static void Run(Action<GameWebServer> job)
	{
		using (GameWebServer server = new GameWebServer())
		using (JasmineServer jasmine = new JasmineServer(0, server.State)) {
			try {
				// Login → update screen (the card bundles) → world map → the header menu's Lobby.
				GameStart.Begin("demo", GameStart.FirstScene, server, jasmine);
				foreach (string button in new[] { "PLAY", "OK", "MENU", "Lobby", "OK" }) {
					// OK: the world map's and the Lobby's help, shown the first time only.
					if (Until(() => GUIRecord.Shows(button), button == "OK" ? 150 : 3000))
						GUIRecord.Press(button);
				}
				Assert.True(Until(() => GUIRecord.Shows("Create Game")));
				job(server);
			} finally {
				GameManager.SFSDisconnectGracefully();   // the next test's GameManager starts unconnected
				GameStart.End();
			}
		}
	}

	// Frames run on simulated time; the servers answer in real time.
	static bool Until(Func<bool> condition, int frames = 3000)
	{
		// Sleeping 1 ms per frame gives the servers real time to answer, so 3000 frames wait at
		// least 3 seconds.
		return EngineLoop.RunUntil(delegate() { Thread.Sleep(1); return condition(); }, frames);
	}

	static string Post(string login, string fields, string page = "lobby.php")
	{
		// The fields go out as given, unescaped, and the call blocks until the reply is read.
		using (HttpClient http = new HttpClient())
			return http.PostAsync(BuildConfig.url + "/" + page, new StringContent("login=" + login + "&" + fields,
				System.Text.Encoding.UTF8, "application/x-www-form-urlencoded")).Result.Content.ReadAsStringAsync().Result;
	}

	// Presses the button once the match's help messages (OK) are out of the way.
	static void PressPastHelp(string button)
	{
		// OKs are dismissed until the button shows. If neither shows within the frames, the
		// assertion below fails.
		while (Until(() => GUIRecord.Shows(button) || GUIRecord.Shows("OK")) && !GUIRecord.Shows(button)) {
			GUIRecord.Press("OK");
			EngineLoop.Step();
		}
		Assert.True(GUIRecord.Shows(button));
		GUIRecord.Press(button);
	}

	// A move line as GameManager.RecordMove sends it.
	static string Move(string name, string type, int owner, string zone, int index)
	{
		// For example, Move("Rival", "endTurn", 0, "none", -1) gives
		// "MOVE|Rival,endTurn,0,none,-1,0".
		return "MOVE|" + name + "," + type + "," + owner + "," + zone + "," + index + ",0";
	}

	// Shadow Warrior and Firesnakes (cost 1).
	static readonly string RivalDeck = "12" + string.Concat(Enumerable.Repeat(",47", 30));

	// Demo creates a game in the Lobby, Rival joins it; Rival (mid 1 is odd: player 2 starts)
	// sacrifices and casts an ally that appears on Demo's side through ReplayController, Demo's
	// SKIP and chat reach Rival, and Rival's END gives Demo the Defeat screen.
	[Fact]
	public void TwoPlayersPlayAMatchThroughTheRealTimeServer()
	{
		Run(delegate(GameWebServer server) {
			GUIRecord.Press("Create Game");
			Assert.True(Until(() => GUIRecord.Shows("Start Game")));
			GUIRecord.Press("Start Game");
			Assert.True(Until(() => Application.loadedLevelName == "Gameplay" && GUIRecord.Shows("Waiting for players...")));
			// The first game is id 1, which is odd, so player 2 (Rival, side 1) starts.
			Assert.Equal(1, GameManager.mid);
			Assert.StartsWith("OK", Post("rival", "a=join&game_id=1&pw=&deck=" + RivalDeck));
			using (Remote rival = new Remote("Rival", 1, "player")) {
				Assert.True(Until(() => GameModel.GetEnemyHero() != null && GameModel.CurGameState() == GameState.GameStateType.sacrifice));
				Assert.Equal(1, GameModel.CurSide());
				// Owners are as the sender sees them, 0 being its own side. Rival's cast therefore
				// lands on side 1 in Demo's model.
				rival.Send(Move("Rival", "sacrifice", 0, "hand", 0));
				Assert.True(Until(() => GameModel.ResourcesCount(1) == 1 && GameModel.CurGameState() == GameState.GameStateType.action));
				rival.Send(Move("Rival", "cast", 0, "hand", 0));
				Assert.True(Until(() => GameModel.AlliesCount(1) == 1));
				rival.Send(Move("Rival", "endTurn", 0, "none", -1));
				Assert.True(Until(() => GameModel.CurSide() == 0, 6000));
				PressPastHelp("SKIP");
				Assert.True(Until(() => rival.Has("MOVE|Demo,sacrifice,0,none,-1,0")));
				PressPastHelp("END TURN");
				Assert.True(Until(() => rival.Has("MOVE|Demo,endTurn,0,none,-1,0") && GameModel.CurSide() == 1));
				// Rival's second turn: the Firesnake attacks Demo's hero.
				rival.Send(Move("Rival", "sacrifice", 0, "none", -1));
				rival.Send(Move("Rival", "attack", 0, "ally", 0));
				// Owner 1 here is Rival's opponent, Demo, whose hero is side 0 in Demo's model.
				rival.Send(Move("Rival", "target", 1, "hero", 0));
				Assert.True(Until(() => GameModel.GetHero(0).curHealth < 30, 6000));
				GameManager.SFSChat("good game");
				Assert.True(Until(() => rival.Has("CHAT|Demo|good game")));
				rival.Send("END|Rival");
				Assert.True(Until(() => Application.loadedLevelName == "Defeat"));
				Assert.True(rival.Has("END|Rival"));
				// The server records the award for the loser too, and names Rival the victor.
				Assert.True(Until(() => server.State.Game(1).awarded.Contains("demo")));
				Assert.Equal("Rival", server.State.Game(1).victor);
			}
		});
	}

	// Rival's hero, at 1 health with an empty deck, takes 1 damage at its next draw after both
	// players' moves: Demo's client sends END|Demo, shows Victory, the server records Demo as victor
	// and Continue goes back to the Lobby.
	[Fact]
	public void AHeroAtZeroHealthEndsTheMatchWithVictoryForTheOtherPlayer()
	{
		Run(delegate(GameWebServer server) {
			GUIRecord.Press("Quick Game");
			Assert.True(Until(() => Application.loadedLevelName == "Gameplay" && GameManager.mid == 1));
			Post("rival", "a=join&game_id=1&pw=&deck=" + RivalDeck);
			using (Remote rival = new Remote("Rival", 1, "player")) {
				Assert.True(Until(() => GameModel.GetEnemyHero() != null && GameModel.CurGameState() == GameState.GameStateType.sacrifice));
				// This is changed only in Demo's model. Demo's client finds the death and sends
				// END|Demo itself.
				GameModel.GetHero(1).SetHealth(1);
				while (GameModel.DeckCount(1) > 0)
					GameModel.RemoveDeck(GameModel.GetDeck(1, 0));
				rival.Send(Move("Rival", "sacrifice", 0, "none", -1));
				rival.Send(Move("Rival", "endTurn", 0, "none", -1));
				Assert.True(Until(() => GameModel.CurSide() == 0, 6000));
				PressPastHelp("SKIP");
				PressPastHelp("END TURN");
				Assert.True(Until(() => Application.loadedLevelName == "Victory", 6000));
				Assert.True(rival.Has("END|Demo"));
				Assert.True(Until(() => server.State.Game(1).awarded.Contains("demo")));
				Assert.Equal("Demo", server.State.Game(1).victor);
				// Pressed through its OnPress message, not through the GUI record.
				GameObject.Find("Continue").SendMessage("OnPress", true);
				Assert.True(Until(() => Application.loadedLevelName == "Lobby"));
			}
		});
	}

	// Rival's game, found by the Lobby's search: a wrong password is refused, the right one joins.
	[Fact]
	public void TheLobbyListsAGameWithAPasswordAndJoinsItWithTheRightOne()
	{
		Run(delegate(GameWebServer server) {
			// "OK" followed by the new game's id, 1.
			Assert.Equal("OK\n1", Post("rival", "a=create&type=normal&pw=secret&deck=" + RivalDeck).Trim());
			GUIRecord.Press("Search");
			Assert.True(Until(() => GUIRecord.Shows("Search for a player's games.")));
			// The partial name "riv" is enough to find Rival's game.
			GUIRecord.Type("riv");
			GUIRecord.Press("Search");
			Assert.True(Until(() => GUIRecord.Shows("waiting (pw)")));
			Assert.True(GUIRecord.Shows("Rival (1000)"));
			foreach (string pw in new[] { "wrong", "secret" }) {
				GUIRecord.Press("waiting (pw)");
				Assert.True(Until(() => GUIRecord.Shows("This game requires a password.")));
				GUIRecord.Type(pw);
				GUIRecord.Press("Submit");
				if (pw == "wrong") {
					Assert.True(Until(() => GUIRecord.Shows("Wrong password.")));
					GUIRecord.Press("OK");
					// A wrong password leaves the second seat empty.
					Assert.Null(server.State.Game(1).player2);
				}
			}
			Assert.True(Until(() => Application.loadedLevelName == "Gameplay"));
			Assert.Equal(1, GameManager.mid);
			Assert.Equal("Demo", server.State.Game(1).player2.name);
			Assert.Equal("playing", server.State.Game(1).state);
		});
	}

	// Rival and Carol play; Demo watches from the Lobby: Carol's earlier moves (sent before Demo
	// came) and Rival's later ones are played back on both sides by ReplayController.
	[Fact]
	public void AThirdPlayerWatchesTheMatchFromTheLobby()
	{
		Run(delegate(GameWebServer server) {
			// The login "newbie" takes the name Carol, which her Remote then uses.
			Post("newbie", "a=choose_hero&name=Carol&hero=12", "login.php");
			Post("rival", "a=create&type=normal&pw=&deck=" + RivalDeck);
			Post("newbie", "a=join&game_id=1&pw=&deck=" + RivalDeck);
			using (Remote rival = new Remote("Rival", 1, "player"))
			using (Remote carol = new Remote("Carol", 1, "player")) {
				// START reaches both only once both players have joined.
				Assert.True(Until(() => rival.Has("START") && carol.Has("START")));
				carol.Send(Move("Carol", "sacrifice", 0, "hand", 0));
				carol.Send(Move("Carol", "cast", 0, "hand", 0));
				carol.Send(Move("Carol", "endTurn", 0, "none", -1));
				// All three moves are stored before Demo watches, so they can reach Demo only
				// through the history.
				Assert.True(Until(() => server.State.Game(1).moves.Count == 3));
				GUIRecord.Press("Search");
				GUIRecord.Press("Search");   // an empty search: all games
				Assert.True(Until(() => GUIRecord.Shows("playing")));
				GUIRecord.Press("playing");
				Assert.True(Until(() => Application.loadedLevelName == "Gameplay"));
				Assert.True(GameManager.mpIsObserving);
				// To the observer, Carol's moves land on side 1 and Rival's on side 0.
				Assert.True(Until(() => GameModel.AlliesCount(1) == 1, 6000));
				Assert.IsType<ReplayController>(GameModel.game.controllers[0]);
				Assert.IsType<ReplayController>(GameModel.game.controllers[1]);
				Assert.Equal(0, GameModel.AlliesCount(0));
				rival.Send(Move("Rival", "sacrifice", 0, "hand", 0));
				rival.Send(Move("Rival", "cast", 0, "hand", 0));
				Assert.True(Until(() => GameModel.AlliesCount(0) == 1, 6000));
				// The history the observer holds matches the server's moves: none is doubled by
				// arriving both in the history and live.
				Assert.Equal(string.Join("#", server.State.Game(1).moves), GameManager.mpHistory);   // each move once
				// Watching sends no moves.
				Assert.Empty(carol.Got.FindAll(delegate(string l) { return l.StartsWith("MOVE|Demo"); }));
			}
		});
	}
}
