/*
 * Unit tests for card 52, which is added as a side-0 ally on a fresh GameModel before each test.
 * They assert 1 health and 2 attack, the Defender flag, the results of an enemy attack, the
 * enemy's action-ready highlighting before and after attacking, and the effect of stoning the
 * card.
 */
using System;
using UnityEngine;


public class se052_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;
	ShadowEraCard hero;
	ShadowEraCard enemyHero;
	ShadowEraCard ally;
	ShadowEraCard enemyAlly;

	// Actually called before each test since its a test case
	public override void SetUp() {
		GameModel.model = new GameModel ();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
		GameModel.AddAlly (testCard);

	}

	// Actually called after each test since its a test case
	public override void TearDown() {
	}

	/** GLOBALS **/
	static int CARD_NUMBER = 52;

	/** TESTS **/
	[SharpUnit.Test]
	public void TestSetup() {
		// Check card setup
		SharpUnit.Assert.AreEqual (CARD_NUMBER, testCard.cardNumber);

		SharpUnit.Assert.AreEqual (true, GameModel.CheckIsDefender (testCard));
	}

	[SharpUnit.Test]
	public void TestDefender() {
		// setup
		enemyAlly = new ShadowEraCard (21, 1); // drowned soul

		GameModel.AddAlly (enemyAlly);

		enemyAlly.attack = 2;
		enemyAlly.curHealth = 1;

		SharpUnit.Assert.AreEqual (1, testCard.curHealth);
		SharpUnit.Assert.AreEqual (2, testCard.attack);

		// action
		GameModel.Attack (enemyAlly, testCard);

		// test
		SharpUnit.Assert.AreEqual (1, testCard.curHealth);
		// The asserts expect the 1-health attacker to drop to 0 while the card stays at 1.
		SharpUnit.Assert.AreEqual (0, enemyAlly.curHealth);
	}

	[SharpUnit.Test]
	public void TestAttacker() {
		// setup
		enemyAlly = new ShadowEraCard (21, 1); // drowned soul

		GameModel.AddAlly (enemyAlly);

		enemyAlly.attack = 2;
		// With 50 health the attacker survives the exchange, so the empty highlight list after the
		// attack reflects its state, not its removal.
		enemyAlly.curHealth = 50;
		enemyAlly.maxHealth = 50;

		// Being unexhausted makes the enemy ally the single highlighted card for side 1.
		enemyAlly.SetExhausted(false);

		// action
		GameModel.SetCurSide (1);
		GameModel.GetActionReadyCards ();

		// test
		SharpUnit.Assert.AreEqual (1, GameModel.gameData.highlightedCards.Count);
		SharpUnit.Assert.True(GameModel.gameData.highlightedCards.Contains(enemyAlly));

		// action
		GameModel.Attack (enemyAlly, testCard);
		GameModel.GetActionReadyCards ();

		// test
		SharpUnit.Assert.AreEqual (0, GameModel.gameData.highlightedCards.Count);
	}


	[SharpUnit.Test]
	public void TestDisabled() {
		GameModel.SetCurSide (1);

		// With the card stoned, the asserts expect it to die from the attack while the attacker
		// keeps full health.
		testCard.Stone (1);

		// setup
		enemyAlly = new ShadowEraCard (21, 1); // drowned soul

		GameModel.AddAlly (enemyAlly);

		SharpUnit.Assert.AreEqual (1, testCard.curHealth);
		SharpUnit.Assert.AreEqual (2, testCard.attack);

		// action
		GameModel.Attack (enemyAlly, testCard);

		// test
		SharpUnit.Assert.AreEqual (0, testCard.curHealth);
		SharpUnit.Assert.AreEqual (enemyAlly.maxHealth, enemyAlly.curHealth);
	}
}
