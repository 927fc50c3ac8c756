/*
 * Tests card 166, cast after card 186 for a card 3 hero whose hand is empty. The hero's attack on
 * the enemy hero adds one card to the hand and leaves the hero at 28, and an enemy ally's attack
 * then takes 2 more. Once the item is removed, a further attack adds nothing. The second test
 * gives each side a card 186, lowers the item's durability to 2, and expects an attack by the
 * enemy hero to cost that hero 2 health and add one card to the hand.
 */
using SharpUnit;

public class se166_Test : TestCase
{
	private ShadowEraCard testCard;

	private static int CARD_NUMBER = 166;

	public override void SetUp()
	{
	    GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestSetup()
	{
		
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestUse() 
	{
		ShadowEraCard hero = new ShadowEraCard(3);
		GameModel.SetHero(hero);
		
		ShadowEraCard enemyHero = new ShadowEraCard(3, 1);
		GameModel.SetHero(enemyHero);
		
		ShadowEraCard enemy = new ShadowEraCard(21, 1);
		GameModel.AddAlly(enemy);
		
		// The two hand cards belong to side 1, so after switching to side 0 the hand count reads
		// 0.
		GameModel.SetCurSide(1);
		ShadowEraCard card = new ShadowEraCard(21, 1);
		GameModel.AddHand(card);
		ShadowEraCard card2 = new ShadowEraCard(21, 1);
		GameModel.AddHand(card2);
		Assert.AreEqual(2, GameModel.HandCount());
		
		ShadowEraCard summon = new ShadowEraCard(186, 0);
		GameModel.AddHand(summon);
		GameModel.Cast(summon);
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		GameModel.SetCurSide(0);
		Assert.AreEqual(0, GameModel.HandCount());
		
		GameModel.Attack(hero, enemyHero);
		
		Assert.AreEqual(1, GameModel.HandCount());
		Assert.AreEqual(28, hero.curHealth);
		
		GameModel.SetCurSide(1);
		GameModel.Attack(enemy, hero);
		Assert.AreEqual(26, hero.curHealth);
		
		GameModel.SetCurSide(0);
		GameModel.RemoveItem(testCard);
		Assert.AreEqual(1, GameModel.HandCount());
		GameModel.Attack(hero, enemyHero);
		Assert.AreEqual(1, GameModel.HandCount());
	}
	
	[Test]
	public void TestWithDefend() 
	{
		ShadowEraCard hero = new ShadowEraCard(3);
		GameModel.SetHero(hero);
		
		ShadowEraCard enemyHero = new ShadowEraCard(3, 1);
		GameModel.SetHero(enemyHero);
		
		GameModel.SetCurSide(1);
		ShadowEraCard card = new ShadowEraCard(21, 1);
		GameModel.AddHand(card);
		ShadowEraCard card2 = new ShadowEraCard(21, 1);
		GameModel.AddHand(card2);
		Assert.AreEqual(2, GameModel.HandCount());
		
		ShadowEraCard defend = new ShadowEraCard(186, 1);
		GameModel.AddHand(defend);
		GameModel.Cast(defend);
		
		
		
		GameModel.SetCurSide(0);
		ShadowEraCard summon = new ShadowEraCard(186, 0);
		GameModel.AddHand(summon);
		GameModel.Cast(summon);
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		testCard.durability = 2;
		
		Assert.AreEqual(2, GameModel.ItemsCount());
		Assert.True(GameModel.ItemsContains(summon));
		Assert.True(GameModel.ItemsContains(testCard));
		Assert.AreEqual(0, GameModel.HandCount());
		
		GameModel.SetCurSide(1);
		GameModel.Attack(enemyHero, hero);
		
		// The attacking enemy hero, not the hero holding the item, is the one that loses 2 health
		// here.
		Assert.AreEqual(enemyHero.maxHealth - 2, enemyHero.curHealth);
		Assert.AreEqual(1, GameModel.HandCount());
		
	}
	

}
