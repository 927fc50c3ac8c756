using System;
using UnityEngine;


public class se055_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;

	// Actually called before each test since its a test case
	public override void SetUp() {
		GameModel.model = new GameModel ();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
	}

	// Actually called after each test since its a test case
	public override void TearDown() {
	}

	/** GLOBALS **/
	static int CARD_NUMBER = 55;

	/** TESTS **/
	[SharpUnit.Test]
	public void TestSetup() {
		// Check card setup
		SharpUnit.Assert.AreEqual (CARD_NUMBER, testCard.cardNumber);
	}


	[SharpUnit.Test]
	public void TestMoveDiscardCardToHand() {
		// setup
		SharpUnit.Assert.AreEqual(0, GameModel.GraveyardCount());
		SharpUnit.Assert.AreEqual(0, GameModel.HandCount());

		ShadowEraCard card0 = new ShadowEraCard (23, 0);
		GameModel.AddGraveyard (card0);

		ShadowEraCard card1 = new ShadowEraCard (24, 0);
		GameModel.AddGraveyard (card1);

		// put in graveyard
		SharpUnit.Assert.AreEqual(2, GameModel.GraveyardCount());

		ShadowEraCard testCard0 = new ShadowEraCard (55, 0);
		// AddAlly alone should trigger the return, with no Cast call.
		GameModel.AddAlly (testCard0);

		// move to hand
		SharpUnit.Assert.AreEqual(1, GameModel.GraveyardCount());
		SharpUnit.Assert.AreEqual(1, GameModel.HandCount());
		object.Equals (false, GameModel.GraveyardContains (card0));
		object.Equals (true, GameModel.HandContains (card0));
	}
}
