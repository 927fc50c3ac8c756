using UnityEngine;


public class se054_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;
	ShadowEraCard enemyCard0;
	ShadowEraCard enemyCard1;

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
	static int CARD_NUMBER = 54;

	/** TESTS **/
	[SharpUnit.Test]
	public void TestSetup() {
		// Check card setup
		SharpUnit.Assert.AreEqual (CARD_NUMBER, testCard.cardNumber);
	}
		
	[SharpUnit.Test]
	public void TestOnAttackDamageAlly() {
		// setup
		int oldAttack = testCard.attack;
		int oldHealth = testCard.curHealth;
		enemyCard0 = new ShadowEraCard (21, 1); // drowned soul
		GameModel.AddAlly (enemyCard0);
		enemyCard1 = new ShadowEraCard (21, 1); // drowned soul
		// 1 health so testCard's attack kills it and the death triggers growth.
		enemyCard1.curHealth = 1;
		GameModel.AddAlly (enemyCard1);

		//actions
		GameModel.Attack (testCard, enemyCard1);

		// kill all the drowned souls
		enemyCard1.Update (2f);

		// Only enemyCard0 should remain, with enemyCard1 now in the graveyard.
		SharpUnit.Assert.AreEqual (1, GameModel.EnemyAlliesCount ());
		SharpUnit.Assert.True (GameModel.GraveyardContains(enemyCard1));

		// Lets testCard apply its +1/+1 before the checks.
		testCard.Update (2f);
		// test the shadow card gained a counter
		SharpUnit.Assert.AreEqual(oldAttack + 1, testCard.attack);
		SharpUnit.Assert.AreEqual(oldHealth + 1, testCard.curHealth);
	}


	[SharpUnit.Test]
	public void TestOnAttackDamageHero() {
		// setup
		int oldAttack = testCard.attack;
		int oldHealth = testCard.curHealth;
		enemyCard0 = new ShadowEraCard (21, 1); // drowned soul
		GameModel.AddAlly (enemyCard0);
		enemyCard1 = new ShadowEraCard (1, 1); // hero
		// Forced to Hero type so its death does not count as an ally death.
		enemyCard1.cardType = CardTypeEnum.Hero;
		enemyCard1.curHealth = 1;
		GameModel.SetHero (enemyCard1);

		//actions
		GameModel.Attack (testCard, enemyCard1);

		enemyCard1.Update (2f);

		SharpUnit.Assert.AreEqual (1, GameModel.EnemyAlliesCount ());
		// A hero dying is not an ally death, so attack and health stay the same.
		SharpUnit.Assert.AreEqual(oldAttack, testCard.attack);
		SharpUnit.Assert.AreEqual(oldHealth, testCard.curHealth);
	}

	[SharpUnit.Test]
	public void TestWithBrutalMinotaur() {
		// setup
		ShadowEraCard friendlyHero = new ShadowEraCard (1, 0);
		// Heroes are set because card 58 damages a hero when destroyed, as se058_Test checks.
		GameModel.SetHero (friendlyHero);
		ShadowEraCard enemyHero = new ShadowEraCard (1, 1);
		GameModel.SetHero (enemyHero);

		int oldAttack = testCard.attack;
		int oldHealth = testCard.curHealth;
		ShadowEraCard enemy_minotaur = new ShadowEraCard (58, 1);

		GameModel.AddAlly (enemy_minotaur);

		enemy_minotaur.curHealth = 1; // probably die

		//actions
		GameModel.Attack (testCard, enemy_minotaur);

		enemy_minotaur.Update (2f);
		testCard.Update (2f);

		// test the shadow card gained a counter
		SharpUnit.Assert.AreEqual(oldAttack + 1, testCard.attack);
		SharpUnit.Assert.AreEqual(oldHealth + 1, testCard.curHealth);
	}

	[SharpUnit.Test]
	public void TestWithMoltenDestroyer() {
		// setup
		ShadowEraCard friendlyHero = new ShadowEraCard (1, 0);
		GameModel.SetHero (friendlyHero);
		ShadowEraCard enemyHero = new ShadowEraCard (1, 1);
		GameModel.SetHero (enemyHero);

		// Card 57 hits back when attacked, so health nets to the old value after growth.
		int oldAttack = testCard.attack;
		int oldHealth = testCard.curHealth;
		ShadowEraCard enemy_destoryer = new ShadowEraCard (57, 1);

		GameModel.AddAlly (enemy_destoryer);

		enemy_destoryer.curHealth = 1; // probably die

		//actions
		GameModel.Attack (testCard, enemy_destoryer);

		enemy_destoryer.Update (2f);
		testCard.Update (2f);

		// test the molten destoryer worked
		SharpUnit.Assert.AreEqual(oldAttack + 1, testCard.attack);
		SharpUnit.Assert.AreEqual(oldHealth + 1 - 1, testCard.curHealth); // the minus 1 is where the molten destoryer deals damage to this shadow card
	}
}
