/// <summary>
/// Tests card 88 cast on an enemy ally: that ally's next attack hurts its target by its attack
/// value, leaves the attacker unhurt and raises the hand count by one. SetUp rebuilds the model for
/// each test, then each test builds heroes, allies and decks by card number, casts through
/// SetTarget and OnCast, and drives play with Attack, EndTurn and Update. Further checks cover a
/// later attack after two turn ends, which neither hurts the target nor draws; an empty deck, where
/// the hero loses 1 health instead; and an added item, after which the attacker loses 1 health.
/// </summary>
public class se088_Test : SharpUnit.TestCase
{
	private ShadowEraCard testCard;
	
	private static int CARD_NUMBER = 88;
	public override void SetUp()
	{
		// A fresh model per test keeps allies, decks and hands from carrying over between tests.
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
	}
	
	public override void TearDown()
	{
		// Called to uninitialize the test - runs after test code
	}
	
	[SharpUnit.Test]
	public void TestSetup()
	{
		SharpUnit.Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[SharpUnit.Test]
	public void TestUse()
	{
		// Setup
		GameModel.SetHero(new ShadowEraCard(1, 0));
		ShadowEraCard hero = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero);

		ShadowEraCard friendlyMinion1 = new ShadowEraCard(21, 1);
		GameModel.AddAlly(friendlyMinion1);
		ShadowEraCard friendlyMinion2 = new ShadowEraCard(36, 1);
		GameModel.AddAlly(friendlyMinion2);

		ShadowEraCard enemyMinion1 = new ShadowEraCard(25, 0);
		GameModel.AddAlly(enemyMinion1);
		ShadowEraCard enemyMinion2 = new ShadowEraCard(21, 0);
		// Three cards go into the deck; one is drawn after the attack and one across the turn
		// ends, leaving the single card the final DeckCount check expects.
		GameModel.AddDeck(enemyMinion2);

		ShadowEraCard enemyMinion3 = new ShadowEraCard(26, 0);
		GameModel.AddDeck(enemyMinion3);
		GameModel.AddDeck(new ShadowEraCard(22, 0));

		GameModel.SetCurSide(0);

		// Pre-assert
		SharpUnit.Assert.AreEqual(0, GameModel.HandCount());

		// Run
		testCard.SetTarget(enemyMinion1);
		testCard.OnCast();

		// minion attacks friendly minion
		GameModel.Attack(enemyMinion1, friendlyMinion1);
		// The defender loses exactly the attacker's attack while the attacker stays at full
		// health.
		SharpUnit.Assert.AreEqual(friendlyMinion1.maxHealth - enemyMinion1.attack, friendlyMinion1.curHealth);
		SharpUnit.Assert.AreEqual(enemyMinion1.maxHealth, enemyMinion1.curHealth);
		// and gets a card from the deck
		SharpUnit.Assert.AreEqual(1, GameModel.HandCount());

		// next turn
		GameModel.EndTurn();

		// next turn
		GameModel.EndTurn();

		// minion attacks the 2nd friendly minion
		SharpUnit.Assert.AreEqual(2, GameModel.HandCount());
		GameModel.Attack(enemyMinion1, friendlyMinion2);
		// Two turn ends later this attack leaves the defender unhurt and draws nothing; the hand
		// count of 2 was reached during the turn change, before the attack.
		SharpUnit.Assert.AreEqual(friendlyMinion2.maxHealth, friendlyMinion2.curHealth);
		SharpUnit.Assert.AreEqual(enemyMinion1.maxHealth, enemyMinion1.curHealth);
		// but no new card
		SharpUnit.Assert.AreEqual(2, GameModel.HandCount());
		SharpUnit.Assert.AreEqual(1, GameModel.DeckCount());
	}
	[SharpUnit.Test]
	public void TestWithEmptyDeck()
	{
		// Setup
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);

		ShadowEraCard friendlyMinion1 = new ShadowEraCard(21, 1);
		GameModel.AddAlly(friendlyMinion1);

		ShadowEraCard enemyMinion1 = new ShadowEraCard(25, 0);
		GameModel.AddAlly(enemyMinion1);

		GameModel.SetCurSide(0);

		// Pre-assert
		SharpUnit.Assert.AreEqual(0, GameModel.HandCount());

		// Run
		testCard.SetTarget(enemyMinion1);
		testCard.OnCast();

		// minion attacks friendly minion
		GameModel.Attack(enemyMinion1, friendlyMinion1);
		SharpUnit.Assert.AreEqual(friendlyMinion1.maxHealth - enemyMinion1.attack, friendlyMinion1.curHealth);
		SharpUnit.Assert.AreEqual(enemyMinion1.maxHealth, enemyMinion1.curHealth);
		// but no card cause deck is empty
		SharpUnit.Assert.AreEqual(0, GameModel.HandCount());
		// With nothing to draw, the hero loses 1 health instead.
		SharpUnit.Assert.AreEqual(hero.maxHealth - 1, hero.curHealth);
	}
	[SharpUnit.Test]
	public void TestWithVioletThunderstorm()
	{
		// Setup
		ShadowEraCard hero = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero);

		// allow us to draw a card
		ShadowEraCard item = new ShadowEraCard(163, 1);
		GameModel.AddItem(item);

		ShadowEraCard enemyMinion1 = new ShadowEraCard(21, 0);
		GameModel.AddAlly(enemyMinion1);
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		GameModel.AddDeck(new ShadowEraCard(21, 0));

		// Pre-assert
		SharpUnit.Assert.AreEqual(0, GameModel.HandCount());

		// Run
		testCard.SetTarget(enemyMinion1);
		testCard.OnCast();
		// (cast effect was attached)
		SharpUnit.Assert.AreEqual(1, enemyMinion1.attachedCards.Count);

		// minion attacks hero
		GameModel.Attack(enemyMinion1, hero);
		// Update advances 2 seconds before the attacker's health is checked.
		enemyMinion1.Update(2.0f);

		// minion takes damage
		SharpUnit.Assert.AreEqual(1, GameModel.HandCount());
		SharpUnit.Assert.AreEqual(enemyMinion1.maxHealth - 1, enemyMinion1.curHealth);
	}
}
