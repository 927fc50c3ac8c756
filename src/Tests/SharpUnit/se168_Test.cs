/*
 * Tests card 168 on a hero at 20 health. With the item in play, an attack by an enemy card 26
 * leaves the hero at 20, and killing that enemy heals 2 (to 22). After RemoveItem the same attack
 * takes the hero down to 20, and killing the second enemy heals nothing.
 */
using SharpUnit;

public class se168_Test : TestCase
{
	private ShadowEraCard testCard;

	private static int CARD_NUMBER = 168;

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
		
		Assert.AreEqual(30, hero.curHealth);
		// Starting below the maximum of 30 lets the +2 heal show up in curHealth.
		hero.Damage(10);
		Assert.AreEqual(20, hero.curHealth);
		
		ShadowEraCard ally3 = new ShadowEraCard(21, 0);
		GameModel.AddAlly(ally3);
		
		ShadowEraCard enemy2 = new ShadowEraCard(26, 1);
		GameModel.AddAlly(enemy2);
		
		ShadowEraCard enemy = new ShadowEraCard(26, 1);
		GameModel.AddAlly(enemy);
		
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		GameModel.Attack(enemy, hero);
		hero.Update(5f);
		Assert.AreEqual(20, hero.curHealth);
		
		GameModel.Attack(ally3, enemy);
		enemy.Update(5f);
		
		Assert.AreEqual(22, hero.curHealth);
		
		GameModel.RemoveItem(testCard);
		
		GameModel.Attack(enemy2, hero);
		hero.Update(5f);
		Assert.AreEqual(20, hero.curHealth);
		
		GameModel.Attack(ally3, enemy2);
		enemy2.Update(5f);
		

		Assert.AreEqual(20, hero.curHealth);
		
	}

}
