/*
 * Checks that casting card 122 on an ally with 4 health destroys that ally and heals a hero from
 * 25 back to its 28 maximum.
 */
using UnityEngine;
using SharpUnit;

public class HealthConversion_Test : TestCase
{
	private ShadowEraCard testCard;
	
	private static int CARD_NUMBER = 122;
	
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
		Assert.AreEqual (CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestUse()
	{
		ShadowEraCard hero = new ShadowEraCard(20, 0);
		GameModel.SetHero(hero);
		
		ShadowEraCard ally1 = new ShadowEraCard(50, 0);
		GameModel.AddAlly(ally1);
		
		Assert.AreEqual(4, ally1.curHealth);
		
		Assert.AreEqual(28, hero.curHealth);
		hero.Damage(3);
		Assert.AreEqual(25, hero.curHealth);
		
		ally1.AttachCard(testCard);
		testCard.SetTarget(ally1);
		testCard.OnCast();
		
		hero.Update(5.0f);
		
		// 25 plus 4 would be 29, so the test expects the heal to stop at 28.
		Assert.AreEqual(28, hero.curHealth);
		Assert.AreEqual(0, ally1.curHealth);
	}
}
