using System.Collections.Generic;
using Host;
using ServerStandIns;
using UnityEngine;
using Xunit;

// The deck builder (DeckBuilder, scene DeckBuilder) in its three modes, driven like a person:
// card objects clicked, then its ADD / REMOVE / SAVE / LOAD / PLAY / START buttons.
[Collection("engine")]
public class DeckBuilderTest
{
	/// <summary>
	/// Both servers take free ports, and the real-time server shares the web server's state. End
	/// runs in finally, so a failed assert still shuts the game down before the next test in the
	/// "engine" collection.
	/// </summary>
	static void Run(System.Action<GameServerState> job)
	{
		using (GameWebServer server = new GameWebServer())
		using (JasmineServer jasmine = new JasmineServer(0, server.State)) {
			try {
				GameStart.Begin("demo", GameStart.FirstScene, server, jasmine);
				Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("PLAY"), 600));
				Press("PLAY");
				// After PLAY, either the world map's Custom AI or a first-time OK popup is on
				// screen.
				Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("Custom AI") || GUIRecord.Shows("OK"), 300));
				job(server.State);
			} finally {
				GameStart.End();
			}
		}
	}

	/// <summary>
	/// The label is the assert's message, so a timeout names the missing button. RunFor lets the
	/// press take effect before the next step.
	/// </summary>
	static void Press(string label)
	{
		Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows(label), 300), label);
		GUIRecord.Press(label);
		EngineLoop.RunFor(1f);
	}

	// From the world map: the header menu's Deck Builder, past its first-time help.
	static void OpenDeckBuilder()
	{
		if (GUIRecord.Shows("OK"))
			Press("OK");
		Press("MENU");
		Press("Deck Builder");
		Assert.True(EngineLoop.RunUntil(() => Application.loadedLevelName == "DeckBuilder", 60));
		// The builder's help popup does not always appear. A false result here just skips it.
		if (EngineLoop.RunUntil(() => GUIRecord.Shows("OK"), 60))
			Press("OK");
	}

	// Clicks a card object (its zoom then offers ADD or REMOVE) and presses the button offered.
	static void Move(string card, string button)
	{
		EngineLoop.Click(GameObject.Find(card));
		Press(button);
	}

	// The number (for GUIRecord.PressAt) of the button drawn after the hero icon of that name.
	static int ButtonAfter(string texture)
	{
		// Buttons are counted in GUIRecord.Last's draw order. The result is the index of the first
		// Button drawn after the entry with that text, or -1 if there is none. For example, with
		// Button, heroIcons1, Button it gives 1.
		int button = 0;
		bool seen = false;
		foreach (GUIRecord.Entry e in GUIRecord.Last) {
			seen |= e.text == texture;
			if (e.kind == "Button") {
				if (seen)
					return button;
				button++;
			}
		}
		return -1;
	}

	[Fact]
	public void NormalModeAddsRemovesRefusesTooSmallADeckSavesSlot1AndLoadsItAgain()
	{
		Run(delegate(GameServerState state) {
			OpenDeckBuilder();
			// The deck starts at 31 cards, so two removals bring it to 29, under the 30-card
			// minimum that SAVE enforces.
			Move("DeckTransform/Card 21", "REMOVE");
			Move("DeckTransform/Card 22", "REMOVE");
			Assert.True(GUIRecord.Shows("29 cards"));
			Press("SAVE");
			Assert.True(GUIRecord.Shows("Your deck must contain a minimum of 30 cards."));
			Press("OK");
			Move("LibraryTransform/Card 22", "ADD");
			// After the refusal popup closes, every deck card must be draggable again.
			foreach (Transform card in GameObject.Find("DeckTransform").transform)
				Assert.True(card.GetComponent<UIDragCard>().enabled, card.name + " can be dragged again");
			Press("SAVE");
			Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("Choose a save slot for this deck"), 60));
			GUIRecord.PressAt(ButtonAfter("heroIcons1"));
			PlayerRecord demo = state.Players["demo"];
			// Slot 1 is decks[0] on the server. The wait ends once it holds 30 comma-separated
			// cards.
			Assert.True(EngineLoop.RunUntil(() => demo.decks[0].Split(',').Length == 30, 300));
			Assert.Equal(100, demo.crystals);   // slot 1 is free
			Press("MENU");
			Press("World Map");
			OpenDeckBuilder();
			Press("LOAD");
			GUIRecord.PressAt(ButtonAfter("heroIcons1"));
			Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("30 cards"), 300));
			Assert.NotNull(GameObject.Find("DeckTransform/Card 21"));
			Assert.Equal(demo.decks[0], string.Join(",", GameManager.GetPlayerDeck()));
		});
	}

	[Fact]
	public void AIModePlayStartsTheMatchAgainstTheBuiltDeck()
	{
		Run(delegate(GameServerState state) {
			if (GUIRecord.Shows("OK"))
				Press("OK");
			Press("Custom AI");
			Assert.True(EngineLoop.RunUntil(() => Application.loadedLevelName == "DeckBuilder", 300));
			if (EngineLoop.RunUntil(() => GUIRecord.Shows("OK"), 60))
				Press("OK");
			// Swapping one 41 for a 56 keeps the deck at 31 cards, and exactly one 41 must remain.
			Move("DeckTransform/Card 41", "REMOVE");
			Move("LibraryTransform/Card 56", "ADD");
			Press("PLAY");
			Assert.True(EngineLoop.RunUntil(() => Application.loadedLevelName == "Gameplay", 300));
			List<int> enemy = GameManager.GetEnemyDeck();
			Assert.Equal(31, enemy.Count);
			Assert.Contains(56, enemy);
			Assert.Single(enemy.FindAll(c => c == 41));
			// The built deck reaches the server as the comma-joined list of the enemy deck.
			Assert.True(EngineLoop.RunUntil(() => state.Players["demo"].aiDeck == string.Join(",", enemy), 300));

			// Its end (quest 999, no bounty): the AI's hero at 1 health with an empty deck loses at its next draw.
			Assert.True(EngineLoop.RunUntil(() => GameModel.GetHero(1) != null && GameModel.CurGameState() == GameState.GameStateType.sacrifice, 3000));
			GameModel.GetHero(1).SetHealth(1);
			while (GameModel.DeckCount(1) > 0)
				GameModel.RemoveDeck(GameModel.GetDeck(1, 0));
			// Only side 0's buttons are pressed, so the test plays only the human side until the
			// Victory scene loads.
			Assert.True(EngineLoop.RunUntil(delegate {
				foreach (string label in new[] { "OK", "SKIP", "END TURN" })
					if (GUIRecord.Shows(label) && GameModel.CurSide() == 0)
						GUIRecord.Press(label);
				return Application.loadedLevelName == "Victory";
			}, 20000));
			StatsAnimator stats = GameObject.Find("EndGame").GetComponent<StatsAnimator>();
			Assert.True(EngineLoop.RunUntil(() => stats.IsReady, 600));
			Assert.Equal("+ 0", stats.GoldEarned);
		});
	}

	[Fact]
	public void MeltdownModeBuildsADeckFromFourPacksAndSubmitsIt()
	{
		Run(delegate(GameServerState state) {
			// As the lobby opens a new meltdown game's deck building.
			GameManager.mid = 0;
			GameManager.deckBuilderType = GameManager.DeckBuilderTypeEnum.meltdown;
			GameManager.LoadScene("DeckBuilder");
			Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("FIRST, CHOOSE THE HERO FOR THE DECK"), 300));
			if (EngineLoop.RunUntil(() => GUIRecord.Shows("OK"), 60))
				Press("OK");
			// Hero numbers are 20 or less. The first hero shown becomes the deck's first card, as
			// the assert on deck1[0] checks.
			int hero = Library().Find(c => c <= 20);
			Move("LibraryTransform/Card " + hero, "ADD");
			// Copies of each pack card up to the 4 allowed; a fifth is not offered (no ADD).
			HashSet<int> full = new HashSet<int>();
			while (!GUIRecord.Shows("30 cards")) {
				// A card is skipped once it has reached its copy limit. When ADD does not show,
				// the second click closes the zoom again.
				int card = Library().Find(c => c > 20 && !full.Contains(c));
				GameObject go = GameObject.Find("LibraryTransform/Card " + card);
				EngineLoop.Click(go);
				if (EngineLoop.RunUntil(() => GUIRecord.Shows("ADD"), 60)) {
					Press("ADD");
				} else {
					full.Add(card);
					EngineLoop.Click(go);
					EngineLoop.RunFor(1f);
				}
			}
			Press("START 200  .");
			Assert.True(EngineLoop.RunUntil(() => Application.loadedLevelName == "Gameplay", 300));
			LobbyGame game = state.Games.Find(g => g.player1 == state.Players["demo"]);
			Assert.Equal("meltdown", game.type);
			Assert.Equal(30, game.deck1.Count);
			Assert.Equal(hero, game.deck1[0]);
			Assert.True(EngineLoop.RunUntil(() => GameManager.GetPlayerMoney() == 1000, 300));   // the 200g entry cost paid
			Assert.Equal(1000, state.Players["demo"].gold);
		});
	}

	[Fact]
	public void LobbyMeltdownBuildsTheDeckInDraftModeFromFourPacksAndSubmitsIt()
	{
		Run(delegate(GameServerState state) {
			if (GUIRecord.Shows("OK"))
				Press("OK");
			Press("MENU");
			Press("Lobby");
			if (EngineLoop.RunUntil(() => GUIRecord.Shows("OK"), 60))
				Press("OK");
			Press("Meltdown");
			Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("FIRST, CHOOSE 1 OF THESE FOLLOWING HEROES"), 300));
			// DraftMode's cards have no parent: its library is the upper part of the table (z above -20).
			HashSet<int> full = new HashSet<int>();
			while (!GUIRecord.Shows("30 cards")) {
				bool heroChosen = GUIRecord.Shows("OK");   // DraftMode's OK comes with the first card, a hero
				// Before the hero's OK shows, only heroes (20 or less) are chosen; after it, only
				// other cards.
				GameObject go = EngineLoop.SceneObjects().Find(o => o.activeInHierarchy && o.transform.position.z > -20
					&& o.GetComponent<BasicCard>() != null && !full.Contains(o.GetComponent<BasicCard>().cardNumberAndSet)
					&& (o.GetComponent<BasicCard>().cardNumberAndSet > 20) == heroChosen);
				EngineLoop.Click(go);
				if (EngineLoop.RunUntil(() => GUIRecord.Shows("ADD"), 60)) {
					Press("ADD");
				} else {
					full.Add(go.GetComponent<BasicCard>().cardNumberAndSet);
					EngineLoop.Click(go);
					EngineLoop.RunFor(1f);
				}
			}
			Press("OK");
			Assert.True(EngineLoop.RunUntil(() => Application.loadedLevelName == "Gameplay", 300));
			LobbyGame game = state.Games.Find(g => g.player1 == state.Players["demo"]);
			Assert.Equal("meltdown", game.type);
			Assert.Equal(30, game.deck1.Count);
		});
	}

	// The card numbers in the library, in the order shown.
	static List<int> Library()
	{
		// The order is that of LibraryTransform's children.
		List<int> cards = new List<int>();
		foreach (Transform t in GameObject.Find("LibraryTransform").transform)
			cards.Add(t.GetComponent<BasicCard>().cardNumberAndSet);
		return cards;
	}
}
