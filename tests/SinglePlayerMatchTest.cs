using System;
using Host;
using ServerStandIns;
using UnityEngine;
using Xunit;

// A quest match against the AI as the start runs it: world map → quest → ACCEPT → Gameplay, the
// player's side by button presses and card clicks, the AI's on its own, the end screen with the
// server's rewards, back to the world map.
[Collection("engine")]
public class SinglePlayerMatchTest
{
	/// <summary>
	/// Runs one quest match for the job against the AI: demo's deck is replaced when a deck is
	/// given, and the job starts once Gameplay has dealt the player's hand and the sacrifice phase
	/// is on. GameStart.End sits in finally, so a failed assertion still stops the engine before
	/// the next test in the "engine" collection.
	/// </summary>
	internal static void Match(Action<GameWebServer> job, string deck = null)
	{
		using (GameWebServer server = new GameWebServer())
		using (JasmineServer jasmine = new JasmineServer(0, server.State)) {
			try {
				if (deck != null)
					server.State.Players["demo"].deck = deck;
				GameStart.Begin("demo", GameStart.FirstScene, server, jasmine);
				UnityEngine.Random.seed = 1;   // the same deal every run
				Assert.True(Play(() => GUIRecord.Shows("PLAY"), 600));
				GUIRecord.Press("PLAY");
				Assert.True(Play(() => GUIRecord.Shows("hero12"), 600));
				GUIRecord.PressAt(0);   // the first quest: Bandits on the road
				Assert.True(Play(() => GUIRecord.Shows("ACCEPT"), 60));
				GUIRecord.Press("ACCEPT");
				Assert.True(Play(() => Application.loadedLevelName == "Gameplay" && GameModel.HandCount(0) > 0
					&& GameModel.CurGameState() == GameState.GameStateType.sacrifice, 3000));
				job(server);
			} finally {
				GameStart.End();
			}
		}
	}

	// Runs frames until the condition holds, closing the help messages (OK) as a person would.
	internal static bool Play(Func<bool> condition, int frames)
	{
		return EngineLoop.RunUntil(delegate {
			// An OK drawn together with SKIP or END TURN is left alone. Only an OK shown without
			// the turn's buttons counts as a help message.
			if (GUIRecord.Shows("OK") && !GUIRecord.Shows("SKIP") && !GUIRecord.Shows("END TURN"))
				GUIRecord.Press("OK");
			return condition();
		}, frames);
	}

	/// <summary>
	/// Side 0 is the player. A press made while blockedInput is set would not count as the player's
	/// move.
	/// </summary>
	static bool PlayerTurn(GameState.GameStateType state)
	{
		return GameModel.CurSide() == 0 && GameModel.CurGameState() == state && !Gameplay.Instance.blockedInput;
	}

	// Clicks a card once it has come to rest and the last button press has settled, as a person would.
	static void ClickCard(ShadowEraCard card)
	{
		// Waits out both the button-press countdown and the card's movement before clicking.
		Assert.True(Play(() => GameManager.buttonPressCountdown <= 0 && !Gameplay.Instance.IsMoving(card), 300));
		EngineLoop.Click(card.gameObject);
	}

	// Skips the player's sacrifice (once the turn comes) and waits for the action phase.
	static void SkipToAction(int frames)
	{
		Assert.True(Play(delegate {
			if (PlayerTurn(GameState.GameStateType.sacrifice) && GUIRecord.Shows("SKIP"))
				GUIRecord.Press("SKIP");
			return PlayerTurn(GameState.GameStateType.action);
		}, frames));
	}

	static void PressWhenShown(string label)
	{
		// On failure the message carries GUIRecord.Describe(). The extra step lets the press take
		// effect before the caller goes on.
		Assert.True(Play(() => GUIRecord.Shows(label), 300), label + " not shown: " + GUIRecord.Describe());
		GUIRecord.Press(label);
		EngineLoop.Step();
	}

	[Fact]
	public void ThePlayerTakesATurnBySacrificingCastingAndEndingTheTurn()
	{
		Match(delegate(GameWebServer server) {
			// If the AI moves first, it has had two turns by the end of its turn after the
			// player's; otherwise it has had one.
			int aiTurns = GameModel.CurSide() == 1 ? 2 : 1;   // by the end of the AI's turn after the player's
			for (int i = 0; i < 4; i++) {   // resources from earlier turns, enough to cast an ally of the starter deck
				ShadowEraCard resource = GameModel.GetDeck(0, 0);
				GameModel.RemoveDeck(resource);
				GameModel.AddResource(resource);
			}
			Assert.True(Play(() => PlayerTurn(GameState.GameStateType.sacrifice) && GUIRecord.Shows("SKIP"), 6000));
			ShadowEraCard sacrificed = GameModel.GetHand(0, 0);
			ClickCard(sacrificed);
			PressWhenShown("SACRIFICE");
			Assert.True(Play(() => PlayerTurn(GameState.GameStateType.action), 300));
			// 5 resources = the 4 moved in above + the 1 just sacrificed.
			Assert.True(GameModel.ResourcesCount(0) == 5 && !GameModel.HandContains(sacrificed));
			// Highlighted hand cards are the ones the player can act with now, so this picks a
			// castable ally.
			ShadowEraCard ally = GameModel.gameData.highlightedCards.Find(c => GameModel.HandContains(c) && c.cardType == CardTypeEnum.Ally);
			int allies = GameModel.AlliesCount(0);
			ClickCard(ally);
			PressWhenShown("CAST");
			// An ally's cast may open a target choice instead of landing at once. That choice is
			// then closed with DONE or CANCEL, whichever is shown.
			Assert.True(Play(() => GameModel.AlliesCount(0) == allies + 1 && PlayerTurn(GameState.GameStateType.action)
				|| GameModel.CurGameState() == GameState.GameStateType.target, 600));
			if (GameModel.CurGameState() == GameState.GameStateType.target)
				PressWhenShown(GUIRecord.Shows("DONE") ? "DONE" : "CANCEL");
			Assert.True(Play(() => GameModel.AlliesCount(0) == allies + 1 && GUIRecord.Shows("END TURN"), 600));
			PressWhenShown("END TURN");
			// Waits for the turn to pass to the AI and then come back, so the AI has played a
			// whole turn.
			Assert.True(Play(() => GameModel.CurSide() == 1, 600));
			Assert.True(Play(() => GameModel.CurSide() == 0, 6000));
			Assert.True(GameModel.ResourcesCount(1) <= aiTurns);   // the AI sacrifices one card a turn at most

			// The player's moves are recorded in order, with the player's own cards; the AI's are not (nothing replays them).
			string[] moves = GameManager.mpHistory.Split('#');
			// Each move reads "name,action,side,…" and moves are separated by '#'. Every one must
			// be demo's with side 0, starting with the sacrifice and ending with endTurn.
			Assert.All(moves, m => Assert.StartsWith("Demo,", m));
			Assert.All(moves, m => Assert.Equal("0", m.Split(',')[2]));
			Assert.Equal("sacrifice", moves[0].Split(',')[1]);
			Assert.Equal("endTurn", moves[moves.Length - 1].Split(',')[1]);
			Assert.Contains(moves, m => m.Split(',')[1] == "cast");
		});
	}

	// The AI's hero, at 1 health with an empty deck, takes 1 damage at its next draw: Victory, the
	// quest's rewards from world.php end_quest on the end screen, Continue back to the world map.
	[Fact]
	public void AQuestMatchEndsInVictoryWithTheRewardsAndReturnsToTheWorldMap()
	{
		Match(delegate(GameWebServer server) {
			// Health 1 and an empty deck mean the AI's next draw ends the match.
			GameModel.GetHero(1).SetHealth(1);
			while (GameModel.DeckCount(1) > 0)
				GameModel.RemoveDeck(GameModel.GetDeck(1, 0));
			// Both of the player's turn buttons are pressed whenever they come up, so the turns
			// pass until Victory loads.
			Assert.True(Play(delegate {
				if (PlayerTurn(GameState.GameStateType.sacrifice) && GUIRecord.Shows("SKIP"))
					GUIRecord.Press("SKIP");
				else if (PlayerTurn(GameState.GameStateType.action) && GUIRecord.Shows("END TURN"))
					GUIRecord.Press("END TURN");
				return Application.loadedLevelName == "Victory";
			}, 20000));
			StatsAnimator stats = GameObject.Find("EndGame").GetComponent<StatsAnimator>();
			// The animator counts up to its figures, so the test waits for the final "+ 50".
			Assert.True(EngineLoop.RunUntil(() => stats.GoldEarned == "+ 50", 600));
			Assert.Contains(server.Requests, r => r.StartsWith("world.php") && r.Contains("a=end_quest") && r.Contains("result=victory"));
			// 1250 = demo's 1200 at login + the quest's 50.
			Assert.Equal(1250, server.State.Players["demo"].gold);
			Assert.Equal(1250, GameManager.GetPlayerMoney());
			Assert.Equal("+ 20 xp", stats.XpEarned);
			GameObject.Find("Continue").SendMessage("OnPress", true);
			Assert.True(Play(() => Application.loadedLevelName == "WorldMap" && GUIRecord.Shows("hero12"), 600));
		});
	}

	// After a cast, the player's cards that can still act are highlighted again: an ally already in play
	// attacks in the same turn.
	[Fact]
	public void ThePlayerCastsAnAllyAndAttacksWithAnotherInTheSameTurn()
	{
		Match(delegate(GameWebServer server) {
			for (int i = 0; i < 4; i++) {
				ShadowEraCard resource = GameModel.GetDeck(0, 0);
				GameModel.RemoveDeck(resource);
				GameModel.AddResource(resource);
			}
			Assert.True(Play(() => PlayerTurn(GameState.GameStateType.sacrifice) && GUIRecord.Shows("SKIP"), 6000));
			ShadowEraCard veteran = GameModel.GetDeck(0, 0);
			// Takes the first ally card in the player's deck.
			for (int i = 0; veteran.cardType != CardTypeEnum.Ally; i++)
				veteran = GameModel.GetDeck(0, i);
			GameModel.RemoveDeck(veteran);
			// Cleared so the ally can attack this turn, as one summoned on an earlier turn could.
			// It is set up before the sacrifice is skipped.
			GameModel.AddAllyWithoutSummoning(veteran);   // an ally from an earlier turn
			veteran.justSummoned = false;
			veteran.SetExhausted(false);
			SkipToAction(300);
			ShadowEraCard ally = GameModel.gameData.highlightedCards.Find(c => GameModel.HandContains(c) && c.cardType == CardTypeEnum.Ally);
			ClickCard(ally);
			PressWhenShown("CAST");
			Assert.True(Play(() => GameModel.AlliesContains(ally) && PlayerTurn(GameState.GameStateType.action)
				&& GameModel.gameData.highlightedCards.Contains(veteran), 600));
			ClickCard(veteran);
			PressWhenShown("ATTACK");
			Assert.True(Play(() => GameModel.CurGameState() == GameState.GameStateType.target, 300));
			ShadowEraCard target = GameModel.gameData.highlightedCards[0];
			int health = target.curHealth;
			ClickCard(target);
			PressWhenShown("TARGET");
			Assert.True(Play(() => target.curHealth < health && PlayerTurn(GameState.GameStateType.action), 600));
			// Attacking exhausts the attacker.
			Assert.True(veteran.isExhausted);
		});
	}

	// What a player looks at in a match: the enemy's graveyard laid out, a card's pop-up under the mouse,
	// the camera moved by a key.
	[Fact]
	public void TheEnemysGraveyardACardsPopupAndTheCameraKeys()
	{
		Match(delegate(GameWebServer server) {
			Assert.True(Play(() => PlayerTurn(GameState.GameStateType.sacrifice) && GUIRecord.Shows("SKIP"), 6000));
			// Moves the AI's top deck card to its graveyard, so the enemy graveyard holds exactly
			// this one card.
			ShadowEraCard dead = GameModel.GetDeck(1, 0);
			GameModel.RemoveDeck(dead);
			GameModel.AddGraveyard(dead);
			EngineLoop.Click(GameObject.Find("EnemyGraveyardDisplay"));
			Assert.True(Play(() => GraveyardListDisplay.isShowingGraveYard && GUIRecord.Shows("CLOSE"), 60));
			Assert.Equal(new[] { dead }, GraveyardListDisplay.displayCard);
			GUIRecord.Press("CLOSE");
			Assert.True(Play(() => !GraveyardListDisplay.isShowingGraveYard, 60));

			EngineLoop.RunFor(1f);
			GameModel.GetHero(1).gameObject.SendMessage("OnHover", true);
			Assert.True(GameObject.Find("Popup").GetComponentInChildren<BasicCard>().gameObject.activeSelf);

			// Alpha4 moves the camera to the enemy's side.
			Input.PressKey(KeyCode.Alpha4);
			EngineLoop.Step();
			Assert.Equal(CameraControl.CameraPosition.Enemy, CameraControl.curPosition);
		});
	}

	// Aramia's ability (sf002, DeckItemTutorHero) searches the deck: DeckListDisplay lays out its cards.
	[Fact]
	public void AramiasAbilityLaysOutTheDeck()
	{
		Match(delegate(GameWebServer server) {
			SkipToAction(6000);
			ShadowEraCard aramia = GameModel.GetHero(0);
			// After the energy is changed, HighlightCards recomputes which cards can act, so the
			// hero's ability becomes clickable.
			aramia.shadowEnergy = 3;
			GameModel.HighlightCards();
			ClickCard(aramia);
			PressWhenShown("ABILITY");
			Assert.True(Play(() => DeckListDisplay.isShowingDeck, 60));
			Assert.Equal(4, DeckListDisplay.displayCard.Count);
			// Cards laid out for the search are no longer in the deck.
			Assert.All(DeckListDisplay.displayCard, c => Assert.False(GameModel.DeckContains(c)));
		}, "20002," + string.Join(",", GameServerState.StarterDeck(1).GetRange(1, 30)));
	}
}
