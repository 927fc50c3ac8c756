/*
 * Tests for card 121 covering the AI score from enemy ally health, the low-health cutoff, and a
 * full cast that clears both sides' allies and costs the hero 5 health. Damage in the card is
 * timed, so the tests advance each card with Update before checking.
 */
using UnityEngine;
using SharpUnit;

public class EnergyDischarge_Test : TestCase
{
	private ShadowEraCard testCard;
	
	private static int CARD_NUMBER = 121;
	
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
	public void TestAI_ActionScore()
	{		
		ShadowEraCard hero = new ShadowEraCard(20, 0);
		GameModel.SetHero(hero);
		Assert.AreEqual(28, hero.curHealth);
		
		ShadowEraCard ally1 = new ShadowEraCard(21, 1);
		GameModel.AddAlly(ally1);
		ShadowEraCard ally2 = new ShadowEraCard(26, 1);
		GameModel.AddAlly(ally2);
		
		Assert.AreEqual(4, ally1.curHealth);
		Assert.AreEqual(3, ally2.curHealth);
		
		// Ensure the value we get back is right
		Assert.AreEqual(-23.6f, testCard.AI_ActionScore());
		
		hero.Damage(25);
		Assert.AreEqual(3, hero.curHealth);
		// At 3 health the hero is under the 5-health cutoff.
		Assert.AreEqual(-1000.0f, testCard.AI_ActionScore());
	}
	
	[Test]
	public void TestUse()
	{
		ShadowEraCard hero = new ShadowEraCard(20, 0);
		GameModel.SetHero(hero);
		ShadowEraCard hero2 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero2);
		
		ShadowEraCard ally1 = new ShadowEraCard(21, 0);
		GameModel.AddAlly(ally1);
		ShadowEraCard badAlly1 = new ShadowEraCard(21, 1);
		GameModel.AddAlly(badAlly1);
		ShadowEraCard badAlly2 = new ShadowEraCard(21, 1);
		GameModel.AddAlly(badAlly2);
		
		Assert.AreEqual(28, hero.curHealth);
		
		// Cast
		GameModel.SetCurSide(0);
		ally1.AttachCard(testCard);
		testCard.SetTarget(ally1);
		testCard.OnCast();
		
		// Kill the allies
		badAlly1.Update(7.0f);
		badAlly2.Update(7.0f);
		badAlly1.Update(6.0f);
		badAlly2.Update(6.0f);
		Assert.AreEqual(0, GameModel.EnemyAlliesCount());
		
		// Kill my ally
		ally1.Update(7.0f);
		ally1.Update(6.0f);
		Assert.AreEqual(0, GameModel.AlliesCount());
		
		hero.Update(8.0f);
		// 28 minus the 5 the caster pays.
		Assert.AreEqual(23, hero.curHealth);
	}
}
