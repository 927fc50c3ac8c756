using Host;
using ServerStandIns;
using UnityEngine;
using Xunit;

// The Merchant's jobs, driven through its screens like a person: boosters, selling and buying
// cards, the auction house, and crystals for real money (which the billing stand-in leaves unpaid).
[Collection("engine")]
public class MerchantTest
{
	// demo (1200 gold, 100 crystals, one unopened Call of the Crystals pack) logs in, plays on to
	// the world map (the update screen loads the card bundles) and opens the Merchant from the menu.
	static void Run(int gold, System.Action<GameWebServer, PlayerRecord> job)
	{
		using (GameWebServer server = new GameWebServer())
		using (JasmineServer jasmine = new JasmineServer(0, server.State)) {
			try {
				// This flag is static and the first booster test leaves it true, so each run
				// starts it false.
				Merchant.showingBuyCrystals = false;
				// The gold is set on the server before login, so the client loads this amount.
				server.State.Players["demo"].gold = gold;
				GameStart.Begin("demo", GameStart.FirstScene, server, jasmine);
				Press("PLAY");
				Assert.True(EngineLoop.RunUntil(() => Application.loadedLevelName == "WorldMap", 300));
				// The help shows only the first time, so a missing OK within 60 frames is not a
				// failure.
				if (EngineLoop.RunUntil(() => GUIRecord.Shows("OK"), 60))
					GUIRecord.Press("OK");   // the world map's first-time help
				Press("MENU");
				Press("Merchant");
				if (EngineLoop.RunUntil(() => GUIRecord.Shows("OK"), 60))
					GUIRecord.Press("OK");   // the first-time help
				Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("packs"), 300));
				job(server, server.State.Players["demo"]);
			} finally {
				// Ending in finally means a failed assertion still leaves the next test a stopped
				// game.
				GameStart.End();
			}
		}
	}

	static void Press(string label)
	{
		Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows(label), 300), label);
		GUIRecord.Press(label);
	}

	static void Click(string name)
	{
		Assert.True(EngineLoop.RunUntil(() => GameObject.Find(name) != null, 300), name);
		// Waiting a second before the click lets the object be ready, and a second after lets the
		// click's response run.
		EngineLoop.RunFor(1);
		EngineLoop.Click(GameObject.Find(name));
		EngineLoop.RunFor(1);
	}

	[Fact]
	public void ABoosterBoughtIsAnUnopenedPackThatOpensIntoTheLibraryThenCrystalsRunOut()
	{
		Run(1200, delegate(GameWebServer server, PlayerRecord demo) {
			Press("sleeves");
			Assert.True(EngineLoop.RunUntil(() => GameObject.Find("Card 601") != null, 300));   // iap.php packs=db
			Press("back");
			Press("packs");
			Click("Card 502");
			// The label must match exactly, trailing spaces included.
			Press("BUY - 100   ");
			Assert.True(EngineLoop.RunUntil(() => GameManager.unopenedDP == 1, 300));
			// The 100 starting crystals pay for one 100-crystal booster, leaving 0.
			Assert.Equal(0, GameManager.GetPlayerShadowCrystals());
			Click("Card 502");
			Press("OPEN");
			Press("REVEAL");
			Press("DONE");
			// A booster holds 15 cards, and each must reach both the server library and the
			// client's.
			Assert.Equal(15, Merchant.openPackCards.Count);
			foreach (int card in Merchant.openPackCards)
				Assert.Contains(card, demo.library);
			Assert.Equal(demo.library.Count, GameManager.GetPlayerLibrary().Count);

			Click("Card 502");   // no crystals left: the merchant offers crystals instead
			Press("BUY - 100   ");
			Assert.True(EngineLoop.RunUntil(() => Merchant.showingBuyCrystals, 60));
			// The opened pack is no longer counted as unopened.
			Assert.Equal(0, demo.dp);
			Assert.Equal(2, server.Requests.FindAll(r => r.StartsWith("iap.php") && r.Contains("purchase=502")).Count);   // bought, opened; the third never posted
		});
	}

	[Fact]
	public void ACardIsSoldAndAnotherBought()
	{
		Run(1200, delegate(GameWebServer server, PlayerRecord demo) {
			Press("sell");
			Press("Jasmine Rosecult x2");
			Press("SELL - 15 gold");
			Assert.True(EngineLoop.RunUntil(() => GUIRecord.ShowsPart("You sold Jasmine Rosecult"), 300));
			Press("OK");
			Press("back");
			Press("buy");
			Press("Dirk Saber - 40 gold");
			Press("BUY - 40 gold");
			Assert.True(EngineLoop.RunUntil(() => GUIRecord.ShowsPart("Dirk Saber has joined your library"), 300));
			// 1200 + 15 − 40 = 1175 gold.
			Assert.Equal(1200 + 15 - 40, demo.gold);
			// Jasmine Rosecult (21) goes from two to one, and Dirk Saber (22) goes from two to
			// three.
			Assert.Single(demo.library.FindAll(c => c == 21));
			Assert.Equal(3, demo.library.FindAll(c => c == 22).Count);
		});
	}

	[Fact]
	public void ACardIsNotBoughtWithoutEnoughGold()
	{
		Run(10, delegate(GameWebServer server, PlayerRecord demo) {
			Press("buy");
			Press("Jasmine Rosecult - 30 gold");
			Press("BUY - 30 gold");
			Assert.True(EngineLoop.RunUntil(() => GUIRecord.ShowsPart("You need 30 gold"), 300));
			// Lacking gold, the client refuses the purchase before posting anything.
			Assert.DoesNotContain(server.Requests, r => r.Contains("merchant=buy"));
			Assert.Equal(10, demo.gold);
		});
	}

	[Fact]
	public void AnAuctionOrderIsPlacedListedAndWithdrawn()
	{
		Run(1200, delegate(GameWebServer server, PlayerRecord demo) {
			Press("auction");
			Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("No open orders."), 300));
			Click("Card 22");
			Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("Dirk Saber (you have 2)"), 60));   // two in the library (the deck's are among them)
			// Only the price is typed, and the quantity stays at 1, as the listing shows.
			GUIRecord.Type(1, "50");
			Press("SELL ORDER");
			Press("OK");
			// Orders run three days from today's local date.
			string listed = "#1 SELL 1 x Dirk Saber at 50 gold, Demo, until " + System.DateTime.Now.AddDays(3).ToString("yyyy-MM-dd");
			Assert.True(EngineLoop.RunUntil(() => GUIRecord.ShowsPart(listed), 300));
			// Field 0 is the quantity and field 1 the price: 10 × 200 = 2000 gold, more than the
			// 1200 held.
			GUIRecord.Type(0, "10");
			GUIRecord.Type(1, "200");
			Press("BUY ORDER");   // 2000 gold: refused
			Press("OK");
			Assert.True(EngineLoop.RunUntil(() => GUIRecord.ShowsPart(listed), 300));
			// The refused buy order left only the sell order on the server.
			Assert.Single(server.State.Orders);
			// The order's button is found by its "#1 " prefix because the full label carries the
			// date.
			Press(GUIRecord.Last.Find(e => e.text.StartsWith("#1 ")).text);
			Press("WITHDRAW ORDER");
			Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("No open orders."), 300));
		});
	}

	// Sleeves bought are the card 510000+N of their image backN, named as such when revealed and offered to the deck.
	[Fact]
	public void BoughtSleevesAreACardTheDeckBuilderPutsInTheDeck()
	{
		Run(1200, delegate(GameWebServer server, PlayerRecord demo) {
			Press("sleeves");
			Click("Card 601");
			Press("BUY - 50   ");
			Press("REVEAL");
			Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("510001 (Card Sleeves)"), 60));
			Assert.Contains(510001, demo.library);
			Press("MENU");
			Press("Deck Builder");
			if (EngineLoop.RunUntil(() => GUIRecord.Shows("OK"), 60))
				GUIRecord.Press("OK");
			// The path prefix picks the library's copy, not the deck's.
			Click("LibraryTransform/Card 510001");
			Press("ADD");
			Assert.True(EngineLoop.RunUntil(() => GameObject.Find("DeckTransform/Card 510001") != null, 60));
		});
	}

	// Dark Prophecies: one of its alternate art heroes (10201-10220) and 14 of its cards; Shattered Fates likewise (20001-20010, 20011-20200).
	[Fact]
	public void EachBoosterHoldsItsOwnSetsHeroAndCards()
	{
		Run(1200, delegate(GameWebServer server, PlayerRecord demo) {
			demo.crystals = 200;   // the test's own call: two boosters
			Press("packs");
			// pack, its heroes first..last, its cards first..last
			foreach (int[] set in new[] { new[] { 502, 10201, 10220, 10001, 10152 }, new[] { 503, 20001, 20010, 20011, 20200 } }) {
				Click("Card " + set[0]);
				Press("BUY - 100   ");
				// Each pack is opened before the next is bought, so the unopened count of either
				// set is 1 only after a purchase.
				Assert.True(EngineLoop.RunUntil(() => demo.dp + demo.sf == 1, 300));
				Click("Card " + set[0]);
				Press("OPEN");
				Press("REVEAL");
				Assert.True(EngineLoop.RunUntil(() => GUIRecord.ShowsPart("(Hero)"), 60));
				Assert.Single(Merchant.openPackCards, c => c >= set[1] && c <= set[2]);
				Assert.Equal(14, Merchant.openPackCards.FindAll(c => c >= set[3] && c <= set[4]).Count);
				foreach (int card in Merchant.openPackCards)   // revealed by name
					Assert.True(char.IsLetter(ShadowEraCard.GetCardName(card)[0]) && GUIRecord.ShowsPart(ShadowEraCard.GetCardName(card)), card.ToString());
				Press("DONE");
			}
		});
	}

	[Fact]
	public void APreBuiltDeckHoldsTwoHeroesAndFortyCards()
	{
		Run(1200, delegate(GameWebServer server, PlayerRecord demo) {
			Press("decks");
			Click("Card 509");
			Press("BUY - 100   ");
			Press("REVEAL");
			// Heroes are numbered 20 and below: 2 heroes + 40 cards = 42.
			Assert.Equal(2, Merchant.openPackCards.FindAll(c => c <= 20).Count);
			Assert.Equal(42, Merchant.openPackCards.Count);
		});
	}

	// The Lobby's meltdown entry cost: refused with the reason below 200 gold, else paid on joining and shown in the header.
	[Fact]
	public void JoiningAMeltdownGameCostsTheEntryFee()
	{
		Run(150, delegate(GameWebServer server, PlayerRecord demo) {
			// The rival's game is created straight on the server state, with no client of its own.
			server.State.Handle("lobby.php", new System.Collections.Generic.Dictionary<string, string> {
				{ "login", "rival" }, { "a", "create" }, { "type", "meltdown" }, { "deck", "12" } });
			Press("MENU");
			Press("Lobby");
			if (EngineLoop.RunUntil(() => GUIRecord.Shows("OK"), 60))
				GUIRecord.Press("OK");
			Press("waiting");
			// 150 gold is under the 200 entry cost, so joining is refused.
			Assert.True(EngineLoop.RunUntil(() => GUIRecord.Shows("Entry cost is 200g; you have 150g."), 300));
			// The gold is raised on the server only. The retry then pays 1200 − 200 = 1000, on the
			// client and the server alike.
			demo.gold = 1200;
			Press("OK");
			Press("waiting");
			Assert.True(EngineLoop.RunUntil(() => Application.loadedLevelName == "MeltdownSelect" && GameManager.GetPlayerMoney() == 1000, 300));
			Assert.Equal(1000, demo.gold);
		});
	}

	[Fact]
	public void BuyingCrystalsEndsUnpaid()
	{
		Run(1200, delegate(GameWebServer server, PlayerRecord demo) {
			try {
				// This static flag is reset in finally so that later tests run without it.
				BuildConfig.enableKongregate = true;
				// Cleared so that the count and list reflect only this test's purchase.
				KongregateAPI.Purchases.Clear();
				Press("packs");
				Press("get more crystals");
				Press("20 Kreds");
				Assert.True(EngineLoop.RunUntil(() => KongregateAPI.Purchases.Count > 0, 60));
				Assert.Equal("two", string.Join(",", KongregateAPI.Purchases));
				// This stands in for the platform's purchase callback, with a receipt that is not
				// validated.
				GameManager.ValidateIAP("receipt", "signature", "oid", "com.valnotec.darkprophecies.two");
				Assert.True(EngineLoop.RunUntil(() => GUIRecord.ShowsPart("could not be validated"), 300));
				// The crystals stay at the starting 100, on the client and the server.
				Assert.Equal(100, GameManager.GetPlayerShadowCrystals());
				Assert.Equal(100, demo.crystals);
			} finally {
				BuildConfig.enableKongregate = false;
			}
		});
	}
}
