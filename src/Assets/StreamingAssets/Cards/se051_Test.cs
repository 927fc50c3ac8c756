using UnityEngine;


public class se051_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;

	// Actually called before each test since its a test case
	public override void SetUp() {
		// Replaces the static model so no state carries over between tests.
		GameModel.model = new GameModel ();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
	}

	// Actually called after each test since its a test case
	public override void TearDown() {
	}

	/** GLOBALS **/
	static int CARD_NUMBER = 51;

	/** TESTS **/
	[SharpUnit.Test]
	public void TestSetup() {
		// Check card setup
		SharpUnit.Assert.AreEqual (CARD_NUMBER, testCard.cardNumber);
	}

	[SharpUnit.Test]
	public void TestBonus() {
		// setup
		ShadowEraCard nonShadowCard = new ShadowEraCard(1, 1);
		ShadowEraCard shadowCard2 = new ShadowEraCard(21, 0);
		ShadowEraCard shadowCard3 = new ShadowEraCard(21, 0);

		GameModel.SetHero(nonShadowCard);
		GameModel.AddAlly(testCard);
		GameModel.AddAlly(shadowCard2);
		GameModel.AddAlly(shadowCard3);

		// action
		GameModel.Attack (testCard, nonShadowCard);

		// test
		SharpUnit.Assert.AreEqual (nonShadowCard.maxHealth - testCard.attack , nonShadowCard.curHealth);
		// Restores health so each assertion measures a single attack.
		nonShadowCard.curHealth = nonShadowCard.maxHealth; // reset

		// add a bonus
		GameModel.Attack (shadowCard2, nonShadowCard);

		// test
		SharpUnit.Assert.AreEqual (nonShadowCard.maxHealth - shadowCard2.attack - 1, nonShadowCard.curHealth);
		nonShadowCard.curHealth = nonShadowCard.maxHealth; // reset

		GameModel.Attack (shadowCard3, nonShadowCard);

		// test
		SharpUnit.Assert.AreEqual (nonShadowCard.maxHealth - shadowCard3.attack, nonShadowCard.curHealth);
	}

	[SharpUnit.Test]
	public void TestNoBonusForHeroes() {
		// setup
		ShadowEraCard shadowHero = new ShadowEraCard(1, 0);
		ShadowEraCard item = new ShadowEraCard (189, 0); // red sword
		ShadowEraCard nonShadowHero = new ShadowEraCard(1, 1);

		GameModel.SetHero(shadowHero);
		GameModel.AddItem (item);
		GameModel.AddAlly(testCard);
		GameModel.SetHero(nonShadowHero);

		// action
		GameModel.Attack (shadowHero, nonShadowHero);

		// test
		SharpUnit.Assert.AreEqual (nonShadowHero.maxHealth - item.attack, nonShadowHero.curHealth);
	}
}
