/*
 * Unit tests for card 57. Each test starts with card 57 as a side-0 ally, a side-1 card 21 ally,
 * and heroes for both sides. They assert that attackers lose 1 more than the card's attack and
 * catch fire, that card 71's damage hurts the enemy hero without fire, and how two copies of card
 * 57 fight, including after one copy is resurrected by hero 16.
 */
using UnityEngine;


public class se057_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;
	ShadowEraCard enemyCard;
	ShadowEraCard hero;
	ShadowEraCard enemyHero;

	// Actually called before each test since its a test case
	public override void SetUp() {
		GameModel.model = new GameModel ();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
		GameModel.AddAlly (testCard);
		enemyCard = new ShadowEraCard (21, 1);
		GameModel.AddAlly (enemyCard);
		enemyHero = new ShadowEraCard (1, 1);
		GameModel.SetHero (enemyHero);
		hero = new ShadowEraCard (1, 0);
		GameModel.SetHero (hero);
	}

	// Actually called after each test since its a test case
	public override void TearDown() {
	}

	/** GLOBALS **/
	static int CARD_NUMBER = 57;

	/** TESTS **/
	[SharpUnit.Test]
	public void TestSetup() {
		// Check card setup
		SharpUnit.Assert.AreEqual (CARD_NUMBER, testCard.cardNumber);
	}

	[SharpUnit.Test]
	public void TestCombatDamage() {
		// Zeroing the attack means the enemy's asserted loss of 1 comes entirely from the card's
		// response to being attacked.
		testCard.baseAttack = 0;
		testCard.attack = 0;

		GameModel.EndTurn ();

		GameModel.Attack (enemyCard, testCard);

		SharpUnit.Assert.AreEqual(enemyCard.maxHealth - 1, enemyCard.curHealth);
		SharpUnit.Assert.True (enemyCard.isOnFire);

		// The health reset lets the second assert measure only the second attack.
		enemyCard.curHealth = enemyCard.maxHealth;

		testCard.baseAttack = 1;
		// Worked case: at attack 1, the expected loss is 2, which is the 1 attack plus the same
		// extra 1 seen at attack 0.
		testCard.attack = 1;
		testCard.curHealth = 10;

		GameModel.Attack (enemyCard, testCard);

		SharpUnit.Assert.AreEqual(enemyCard.maxHealth - 2, enemyCard.curHealth);
		SharpUnit.Assert.True (enemyCard.isOnFire);
	}

	[SharpUnit.Test]
	public void TestAbilityDamage() {
		// setup
		GameModel.AddDeck(new ShadowEraCard(21, 1)); // draw the drowned soul back

		GameModel.EndTurn ();
		GameModel.GameStateActivate (GameState.GameStateType.action);
		ShadowEraCard testCard0 = new ShadowEraCard (71, 1);
		GameModel.AddHand (testCard0);

		// actions
		testCard0.SetTarget(testCard);
		// testCard ends 4 below max and the enemy hero loses 1, but unlike combat this damage
		// leaves it not on fire.
		testCard0.OnCast ();

		// test
		SharpUnit.Assert.AreEqual(testCard.maxHealth - 4, testCard.curHealth);
		SharpUnit.Assert.AreEqual (enemyHero.maxHealth - 1, enemyHero.curHealth);
		SharpUnit.Assert.False (enemyHero.isOnFire);
	}

	[SharpUnit.Test]
	public void MoltenVsMolten()
	{
		// setup
		ShadowEraCard testCard0 = new ShadowEraCard (57, 1);
		GameModel.AddAlly (testCard0);

		// actions
		GameModel.Attack (testCard, testCard0);
		// Both cards are advanced by 2f before the graveyard and health checks, so the destruction
		// has time to finish.
		testCard.Update (2f);
		testCard0.Update (2f);

		// test
		SharpUnit.Assert.True (GameModel.GraveyardContains (testCard0));
		SharpUnit.Assert.AreEqual (3, testCard.curHealth);
	}

	[SharpUnit.Test]
	public void MoltenVsMoltenResurrected()
	{
		// setup
		ShadowEraCard wulverHero = new ShadowEraCard(16, 0);
		GameModel.SetHero (wulverHero);

		ShadowEraCard testCard0 = new ShadowEraCard (57, 1);
		GameModel.AddAlly (testCard0);

		// actions
		GameModel.Attack (testCard, testCard0);
		testCard.Update (2f);
		testCard0.Update (2f);

		// test
		SharpUnit.Assert.True (GameModel.GraveyardContains (testCard0));
		SharpUnit.Assert.AreEqual (3, testCard.curHealth);

		// resurrect testCard0
		GameModel.EndTurn(); // player 2 hero regains shadow energy
		// Shadow energy is set directly so that the hero's ability can be used.
		wulverHero.shadowEnergy = 10;

		wulverHero.SetTarget (testCard0);
		wulverHero.OnUseAbility();

		// Resurrection leaves the attacker at 3 health and brings testCard0 back at its full
		// health.
		SharpUnit.Assert.AreEqual (3, testCard.curHealth);
		SharpUnit.Assert.AreEqual (testCard0.maxHealth, testCard0.curHealth);

		GameModel.EndTurn (); // test card deals damage, molten destroyer returns damage
		testCard.Update (2f);
		testCard0.Update (2f);

		// After the next turn and updates, testCard drops from 3 to 2 while testCard0 stays at
		// full health.
		SharpUnit.Assert.AreEqual (2, testCard.curHealth);
		SharpUnit.Assert.AreEqual (testCard0.maxHealth, testCard0.curHealth);
	}
}
