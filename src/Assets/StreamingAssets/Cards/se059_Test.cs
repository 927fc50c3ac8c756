using System;
using UnityEngine;


public class se059_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;
	ShadowEraCard enemyCard;
	ShadowEraCard testCard0;
	ShadowEraCard testCard1;

	// Actually called before each test since its a test case
	public override void SetUp() {
		GameModel.model = new GameModel ();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);

		GameModel.AddAlly (testCard);
		enemyCard = new ShadowEraCard (20, 1);
		GameModel.AddAlly (enemyCard);

		// setup deck
		testCard0 = new ShadowEraCard (21, 0);
		// Two deck cards so the attack-triggered draw has a card to take.
		GameModel.AddDeck(testCard0);
		testCard1 = new ShadowEraCard (22, 0);
		GameModel.AddDeck(testCard1);
	}

	// Actually called after each test since its a test case
	public override void TearDown() {
	}

	/** GLOBALS **/
	static int CARD_NUMBER = 59;

	/** TESTS **/
	[SharpUnit.Test]
	public void TestSetup() {
		// Check card setup
		SharpUnit.Assert.AreEqual (CARD_NUMBER, testCard.cardNumber);
	}

	[SharpUnit.Test]
	public void TestOnAttackDamage() {
		// test setup
		SharpUnit.Assert.AreEqual (1, GameModel.AlliesCount (0));
		int oldHandCount = GameModel.HandCount ();

		// actions
		GameModel.Attack (testCard, enemyCard);

		// test
		SharpUnit.Assert.AreEqual (oldHandCount + 1, GameModel.HandCount ());
	}

	[SharpUnit.Test]
	public void TestValnotecTarget() {

		ShadowEraCard toss = new ShadowEraCard (120, 0);
		GameModel.AddHand (toss);

		// This Valnotec ally must be among card 120's valid targets.
		SharpUnit.Assert.True (toss.GetTargets ().Contains (testCard));

	}
}
