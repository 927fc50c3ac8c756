/*
 * Tests card 163, which has defense 2, against attacks on its owner's hero. An attacking ally
 * takes 1 back (4 to 3) while the hero takes 1 and the item's durability falls to 3. An attacker
 * killed by the returned damage deals nothing and costs no durability. Card 76 from the Fates set
 * ends at 5 health, hits through and brings durability to 2.
 */
using SharpUnit;

public class se163_Test : TestCase
{
	private ShadowEraCard testCard;

	private static int CARD_NUMBER = 163;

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
		
		ShadowEraCard enemyHero = new ShadowEraCard(20, 1);
		GameModel.SetHero(enemyHero);
		
		ShadowEraCard ally = new ShadowEraCard(21, 1);
		GameModel.AddAlly(ally);
		
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		Assert.AreEqual(30, hero.curHealth);
		Assert.AreEqual(2, testCard.defense);
		Assert.AreEqual(3, ally.attack);
		Assert.AreEqual(4, ally.curHealth);
		
		GameModel.SetCurSide(1);
		GameModel.Attack(ally, hero);
		
		Assert.AreEqual(29, hero.curHealth);
		ally.Update(5f);
		Assert.AreEqual(3, ally.curHealth);
		
		Assert.AreEqual(3, testCard.durability);
		
		ShadowEraCard ally2 = new ShadowEraCard(25, 1);
		GameModel.AddAlly(ally2);
		GameModel.Attack(ally2, hero);
		ally2.Update(5f);
		Assert.AreEqual(29, hero.curHealth);
		Assert.AreEqual(3, testCard.durability);
		// Being in the graveyard shows that ally2 died from the returned damage alone, before it
		// could hit.
		Assert.True(GameModel.GraveyardContains(ally2));
		
		ShadowEraCard ally3 = new ShadowEraCard(76, CardSet.Fates,1);
		GameModel.AddAlly(ally3);
		GameModel.Attack(ally3, hero);
		ally3.Update(5f);
		
		Assert.AreEqual(3, ally3.attack);
		Assert.AreEqual(5, ally3.curHealth);
		Assert.AreEqual(28, hero.curHealth); 
		Assert.AreEqual(2, testCard.durability);
	}

}
