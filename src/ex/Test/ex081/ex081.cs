using UnityEngine;
using SharpUnit;

public class ex081_Test : TestCase {
	const float TIME = 5f;
	ShadowEraCard testCard;
	//Test setup, this runs at the start of every test, make sure to call orignal functions where necessary.
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(81, CardSet.Prophecies);
	}
	//Test shut down, this runs at the end of every test, make sure to call original functions where necessary.
	public override void TearDown() {

	}
	[Test]
	public void TestDrawAdditionalCard() {
		//Set up a hero and villain for self and each side.
		ShadowEraCard hero = new ShadowEraCard(18);
		// The trailing 1 makes this the opponent's hero.
		ShadowEraCard villain = new ShadowEraCard(1,1);
		GameModel.SetHero(hero);
		GameModel.SetHero(villain);
		hero.shadowEnergy = 10;
		//Start with several cards in the deck
		GameModel.AddDeck(new ShadowEraCard(21));
		GameModel.AddDeck(new ShadowEraCard(21));
		GameModel.AddDeck(new ShadowEraCard(21));
		GameModel.AddDeck(new ShadowEraCard(21));
		GameModel.AddDeck(new ShadowEraCard(21));
		GameModel.AddDeck(new ShadowEraCard(21));
		GameModel.AddDeck(new ShadowEraCard(21));
		GameModel.AddDeck(new ShadowEraCard(21));
		GameModel.AddDeck(new ShadowEraCard(21));
		GameModel.AddDeck(new ShadowEraCard(21));
		GameModel.AddDeck(new ShadowEraCard(21));
		GameModel.AddDeck(new ShadowEraCard(21));
		//Base Set up of turn so that card are in play
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		GameModel.Update(TIME);
		int count = GameModel.HandCount();
		GameModel.EndTurn ();
		GameModel.EndTurn ();
		GameModel.Update(TIME);
		// While the card is in play, each return to side 0 adds two cards: the normal draw plus
		// one.
		Assert.AreEqual (count + 2, GameModel.HandCount ());
		count = GameModel.HandCount();
		GameModel.EndTurn ();
		GameModel.EndTurn ();
		GameModel.Update(TIME);
		Assert.AreEqual (count + 2, GameModel.HandCount ());
		count = GameModel.HandCount();
		// Casting the hero gives it stealth; from here each return adds only one card.
		GameModel.Cast(hero);
		Assert.True(GameModel.CheckHasStealth(hero));
		GameModel.EndTurn ();
		GameModel.EndTurn ();
		GameModel.Update(TIME);
		Assert.AreEqual (count+1, GameModel.HandCount ());
		count = GameModel.HandCount();
		GameModel.EndTurn ();
		GameModel.EndTurn ();
		GameModel.Update(TIME);
		// The card is in the graveyard by now, and draws stay at one.
		Assert.True(GameModel.GraveyardContains(testCard));
		Assert.AreEqual (count + 1, GameModel.HandCount ());
		count = GameModel.HandCount();
	}
}
