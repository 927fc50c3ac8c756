using System;
using UnityEngine;


public class se056_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;
	ShadowEraCard enemyCard0;
	ShadowEraCard enemyCard1;
	ShadowEraCard hero;
	ShadowEraCard enemyHero;
	ShadowEraCard ally;
	ShadowEraCard enemyAlly;

	// Actually called before each test since its a test case
	public override void SetUp() {
		// Fresh model per test; most tests add testCard to the board themselves.
		GameModel.model = new GameModel ();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
	}

	// Actually called after each test since its a test case
	public override void TearDown() {
	}

	/** GLOBALS **/
	static int CARD_NUMBER = 56;

	/** TESTS **/
	[SharpUnit.Test]
	public void TestSetup() {
		// Check card setup
		SharpUnit.Assert.AreEqual (CARD_NUMBER, testCard.cardNumber);

		GameModel.AddAlly (testCard);

		SharpUnit.Assert.True (GameModel.CheckIsDefender (testCard));
	}

	[SharpUnit.Test]
	public void TestOnAttackDamage() {
		// setup
		GameModel.AddAlly (testCard);
		enemyCard0 = new ShadowEraCard (1, 1);
		GameModel.AddAlly (enemyCard0);
		enemyCard1 = new ShadowEraCard (21, 1); // drowned soul
		GameModel.AddAlly (enemyCard1);
		// Zero attack, so only the poison flag is left to check.
		enemyCard1.attack = 0; // so that nothing comes off

		// actions
		GameModel.Attack (testCard, enemyCard1);

		// test
		SharpUnit.Assert.AreEqual (true, enemyCard1.isPoisoned);

	}

	[SharpUnit.Test]
	public void TestWithJasmine() {
		// setup
		GameModel.AddAlly (testCard);
		testCard.SetExhausted (false); // for action
		ShadowEraCard hero = new ShadowEraCard (1, 0);
		GameModel.SetHero(hero);
		ShadowEraCard jasmine = new ShadowEraCard (21, 1); // drowned soul

		GameModel.AddAlly (jasmine);

		// should have no shadow energy
		SharpUnit.Assert.False (testCard.CanUseAbility ());

		// add shadow energy
		hero.shadowEnergy = 10;

		// should meet requirements
		SharpUnit.Assert.True (testCard.CanUseAbility ());


		// actions
		GameModel.EndTurn ();
		// After the enemy ally's ability hits it, testCard can't attack but can still use its
		// ability, so it must stay highlighted as action-ready.
		jasmine.SetTarget (testCard);
		jasmine.OnUseAbility ();
		GameModel.EndTurn ();

		SharpUnit.Assert.False (testCard.CanAttack ());
		SharpUnit.Assert.True (testCard.CanUseAbility());

		// test
		GameModel.GetActionReadyCards();
		SharpUnit.Assert.True (GameModel.gameData.highlightedCards.Contains (testCard));
	}
}
