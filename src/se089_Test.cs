/***********************
 * Retribution Trap tests
 * 
 * 'May be flipped during combat at a cost of 2 , when any enemy ally enters combat
 * that enemy ally can not attack for 3 turns.'
************************/
public class se089_Test : SharpUnit.TestCase
{
	private ShadowEraCard testCard;
	
	private static int CARD_NUMBER = 89;
	public override void SetUp()
	{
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
		ShadowEraCard hero = new ShadowEraCard(3, 0);
		GameModel.SetHero(hero);
		ShadowEraCard enemyHero = new ShadowEraCard(3, 1);
		GameModel.SetHero(enemyHero);

		GameModel.SetCurSide(0);
		
		GameModel.AddHand(testCard);
		// Cast on side 0's turn; EndTurn then passes to side 1, whose ally sets off the trap on
		// entering.
		GameModel.Cast(testCard);

		// next turn
		GameModel.EndTurn();

		// new minion comes along
		ShadowEraCard enemyMinion1 = new ShadowEraCard(21, 1);
		GameModel.AddAlly(enemyMinion1);

		// new minion disabled and can't attack
		SharpUnit.Assert.False(enemyMinion1.CanAttack());
		// The countdown matches Disable(3) in AllyTrapCard.
		SharpUnit.Assert.AreEqual(3, enemyMinion1.disabledCountdown);

		// Run
		GameModel.EndTurn();

		GameModel.EndTurn();

		GameModel.EndTurn();

		GameModel.EndTurn();

		GameModel.EndTurn();

		GameModel.EndTurn();

		// Six turn ends, three per side, take the countdown from 3 to 0, and nothing stays
		// attached.
		SharpUnit.Assert.AreEqual(0, enemyMinion1.disabledCountdown);
		SharpUnit.Assert.AreEqual(0, enemyMinion1.attachedCards.Count);
	}

	[SharpUnit.Test]
	public void TestStolenTrap()
	{
		// Setup
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);
		ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemyHero);

		ShadowEraCard stealingItem = new ShadowEraCard(182, 0);
		GameModel.AddItem(stealingItem);
		ShadowEraCard enemyTrap = new ShadowEraCard(89, 1);
		GameModel.AddDeck(enemyTrap);

		// Attacking with item 182 in play moves the side 1 trap from its deck into this hand.
		GameModel.Attack(hero, enemyHero);

		// should have stolen one
		SharpUnit.Assert.AreEqual(1, GameModel.HandCount());
		SharpUnit.Assert.True(GameModel.HandContains(enemyTrap));

		// Run
		GameModel.Cast(enemyTrap);

		// next turn
		GameModel.EndTurn();

		// next turn
		GameModel.EndTurn();

		// ally comes along
		ShadowEraCard playerAlly = new ShadowEraCard(21, 0);
		// The stolen trap is expected to ignore its new owner's ally and fire on a side 1 ally
		// after one more turn end.
		GameModel.AddAlly(playerAlly);

		// no trap effect
		SharpUnit.Assert.AreEqual(0, playerAlly.attachedCards.Count);

		// should have the item
		SharpUnit.Assert.AreEqual(2, GameModel.ItemsCount());
		SharpUnit.Assert.True(GameModel.ItemsContains(enemyTrap));

		// unflip trap
		GameModel.EndTurn();

		// trap disables the enemy ally
		ShadowEraCard enemyMinion1 = new ShadowEraCard(21, 1);
		GameModel.AddAlly(enemyMinion1);
		SharpUnit.Assert.True(enemyMinion1.disabledCountdown > 0);
	}

	[SharpUnit.Test]
	public void TestStolenWithGravedigger()
	{
		// Setup
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);
		// Energy for the casts later in the test.
		hero.shadowEnergy = 5;

		ShadowEraCard gravedigger = new ShadowEraCard(169, 0);
		GameModel.AddItem(gravedigger);
		ShadowEraCard enemyTrap = new ShadowEraCard(89, 1);
		GameModel.AddItem(enemyTrap);

		ShadowEraCard playerAlly = new ShadowEraCard(21, 0);
		GameModel.AddAlly(playerAlly);
		// The side 1 trap already in play fires on side 0's ally.
		SharpUnit.Assert.True(playerAlly.disabledCountdown > 0);

		// Run
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();

		SharpUnit.Assert.True(playerAlly.disabledCountdown == 0);
		// Once fired, the trap is destroyed into its owner's graveyard.
		SharpUnit.Assert.AreEqual(1, GameModel.EnemyGraveyardCount());

		GameModel.Cast(gravedigger);
		// no change yet
		SharpUnit.Assert.AreEqual(1, GameModel.HandCount());
		// Recasting it keeps the item count at 2: gravedigger plus trap.
		GameModel.Cast(enemyTrap);
		// still the player's card count
		SharpUnit.Assert.AreEqual(2, GameModel.ItemsCount());

		GameModel.EndTurn();
		GameModel.EndTurn();

		// card is back flipped
		SharpUnit.Assert.AreEqual(2, GameModel.ItemsCount());
		
		// next ally
		ShadowEraCard playerAlly2 = new ShadowEraCard(21, 0);
		GameModel.AddAlly(playerAlly2);

		// no trap effect
		SharpUnit.Assert.AreEqual(0, playerAlly2.attachedCards.Count);
		// Still 2 items, so the trap was not spent on its new owner's ally.
		SharpUnit.Assert.AreEqual(2, GameModel.ItemsCount());

		// card is unflipped
		GameModel.EndTurn();

		// and it still works
		ShadowEraCard enemyMinion1 = new ShadowEraCard(21, 1);
		GameModel.AddAlly(enemyMinion1);
		SharpUnit.Assert.True(enemyMinion1.disabledCountdown > 0);
	}
}
