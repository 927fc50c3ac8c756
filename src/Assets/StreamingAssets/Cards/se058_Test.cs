/*
 * Unit tests for card 58, with a side-0 hero (card 1) and a side-1 card 57 as the attacker. A
 * 4-attack hit takes the card from 6 to 2 health with the hero unchanged. A second hit empties
 * side 0's allies and costs the hero 2 health. Removing the card with card 132 leaves the hero at
 * 30 health.
 */
using UnityEngine;


public class se058_Test : SharpUnit.TestCase
{
	ShadowEraCard heroCard;
	ShadowEraCard testCard;
	ShadowEraCard enemyCard;

	// Actually called before each test since its a test case
	public override void SetUp() {
		GameModel.model = new GameModel ();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
		heroCard = new ShadowEraCard (1, 0);
		enemyCard = new ShadowEraCard (57, 1);
	}

	// Actually called after each test since its a test case
	public override void TearDown() {
	}

	/** GLOBALS **/
	static int CARD_NUMBER = 58;

	/** TESTS **/
	[SharpUnit.Test]
	public void TestSetup() {
		// Check card setup
		SharpUnit.Assert.AreEqual (CARD_NUMBER, testCard.cardNumber);
	}

	[SharpUnit.Test]
	public void TestOnDamageButNotDie() {
		// setup
		GameModel.AddAlly (testCard);

		GameModel.AddAlly (enemyCard);
		GameModel.SetHero (heroCard);

		SharpUnit.Assert.AreEqual (4, enemyCard.attack);
		SharpUnit.Assert.AreEqual (6, testCard.curHealth);

		int heroHealth = heroCard.curHealth;

		// actions
		testCard.baseAttack = 0;
		testCard.attack = 0;
		// testCard's attack is zeroed before this attack, so the asserts cover only the damage it
		// takes.
		GameModel.Attack (enemyCard, testCard);

		// tests
		SharpUnit.Assert.AreEqual (2, testCard.curHealth);
		SharpUnit.Assert.AreEqual (heroHealth, heroCard.curHealth);
	}

	[SharpUnit.Test]
	public void TestOnDamageAndDie() {
		// setup
		GameModel.AddAlly (testCard);

		GameModel.AddAlly (enemyCard);
		GameModel.SetHero (heroCard);

		int heroHealth = heroCard.curHealth;

		// actions
		testCard.attack = 0;
		testCard.baseAttack = 0;
		GameModel.Attack (enemyCard, testCard);

		// tests
		SharpUnit.Assert.AreEqual (2, testCard.curHealth);

		// kill
		GameModel.Attack (enemyCard, testCard);
		testCard.Update (3f); // wait for it to die

		SharpUnit.Assert.AreEqual (0, GameModel.AlliesCount (0));
		SharpUnit.Assert.AreEqual (heroHealth - 2, heroCard.curHealth);
	}


	[SharpUnit.Test]
	public void TestWithRetreat() {
		// setup
		GameModel.AddAlly (testCard);
		GameModel.SetHero (heroCard);
		ShadowEraCard toss = new ShadowEraCard (132, 0);
		GameModel.AddHand (toss);

		toss.SetTarget (testCard);
		// The asserted hero health of 30 shows that removal by card 132 does not bring the 2 hero
		// damage seen when the card dies in combat.
		toss.OnCast ();

		// test
		SharpUnit.Assert.AreEqual(30, heroCard.curHealth);
	}
}
