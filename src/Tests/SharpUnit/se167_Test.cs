/*
 * Tests card 167 on side 0, whose three card 26 allies each die from one attack by side 1's ally.
 * With the item in play, each death raises side 0's hand count, read from side 1, to 1 and then 2.
 * After RemoveItem the third death leaves the count at 2.
 */
using SharpUnit;

public class se167_Test : TestCase
{
	private ShadowEraCard testCard;

	private static int CARD_NUMBER = 167;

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
		ShadowEraCard hero = new ShadowEraCard(1);
		GameModel.SetHero(hero);
		
		ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemyHero);
		
		ShadowEraCard enemy = new ShadowEraCard(26, 0);
		GameModel.AddAlly(enemy);
		
		ShadowEraCard enemy2 = new ShadowEraCard(26, 0);
		GameModel.AddAlly(enemy2);
		
		ShadowEraCard enemy3 = new ShadowEraCard(26, 0);
		GameModel.AddAlly(enemy3);
		
		ShadowEraCard ally = new ShadowEraCard(21, 1);
		GameModel.AddAlly(ally);

		// Three deck cards leave something to draw for each death.
		ShadowEraCard card = new ShadowEraCard(21);
		GameModel.AddDeck(card);
		ShadowEraCard card2 = new ShadowEraCard(21);
		GameModel.AddDeck(card2);
		ShadowEraCard card3 = new ShadowEraCard(21);
		GameModel.AddDeck(card3);
		
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		Assert.AreEqual(0, GameModel.HandCount());
		
		// With side 1 current, EnemyHandCount reads side 0's hand.
		GameModel.SetCurSide(1);
		GameModel.Attack(ally, enemy);
		
		enemy.Update(5f);
		Assert.AreEqual(1, GameModel.EnemyHandCount());
		GameModel.Attack(ally, enemy2);
		enemy2.Update(5f);
		Assert.AreEqual(2, GameModel.EnemyHandCount());
		
		GameModel.RemoveItem(testCard);
		
		GameModel.SetCurSide(1);
		GameModel.Attack(ally, enemy3);
		enemy3.Update(5f);
		
		Assert.AreEqual(2, GameModel.EnemyHandCount());
	}
	

}
