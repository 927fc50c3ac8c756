/*
 * Tests for card 124, the ally that grows with each other live copy on its side. They cover pairs
 * and groups of four, losing the bonus when a copy dies, copies cast after side 1 plays card 85,
 * and two copies killed together by card 74.
 */
using UnityEngine;
using System.Linq;
using SharpUnit;

public class SparkChain_Test : TestCase
{
	private ShadowEraCard testCard;
	
	private static int CARD_NUMBER = 124;
	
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
		
		ShadowEraCard hero2 = new ShadowEraCard(20, 1);
		GameModel.SetHero(hero2);
		
		GameModel.AddAlly(testCard);
		
		Assert.AreEqual(1, testCard.attack);
		Assert.AreEqual(1, testCard.curHealth);
		
		ShadowEraCard card2 = new ShadowEraCard(CARD_NUMBER, 0);		
		GameModel.AddAlly(card2);

		// Each copy counts one other, so both are 2/2.
		Assert.AreEqual(2, testCard.attack);
		Assert.AreEqual(2, testCard.curHealth);
		Assert.AreEqual(2, card2.attack);
		Assert.AreEqual(2, card2.curHealth);
		
		// At 0 health testCard stops counting for card2, so after Update card2 is back to 1/1.
		testCard.Damage(2);

		Assert.AreEqual(0, testCard.curHealth);
		
		testCard.Update(7.0f);

		Assert.AreEqual(1, card2.attack);
		Assert.AreEqual(1, card2.curHealth);
	}

	[Test]
	public void TestWithDeathTrap()
	{
		ShadowEraCard trap1 = new ShadowEraCard(85, 1);
		GameModel.AddHand(trap1);
		GameModel.Cast(trap1);
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		// The test expects a copy cast after side 1 played card 85 to end in the graveyard.
		testCard.Update(5.0f);
		
		Assert.True(GameModel.GraveyardContains(testCard));
		
		ShadowEraCard crystal1 = new ShadowEraCard(CARD_NUMBER, 0);
		GameModel.AddHand(crystal1);
		GameModel.Cast(crystal1);
		GameModel.EndTurn();
		
		ShadowEraCard trap2 = new ShadowEraCard(85, 1);
		GameModel.AddHand(trap2);
		GameModel.Cast(trap2);
		GameModel.EndTurn();
		
		ShadowEraCard crystal2 = new ShadowEraCard(CARD_NUMBER, 0);
		GameModel.AddHand(crystal2);
		GameModel.Cast(crystal2);
		crystal2.Update(5.0f);
		
		Assert.True(GameModel.GraveyardContains(crystal2));
		
		// crystal2 is dead and adds nothing, so crystal1 stays 1/1.
		Assert.AreEqual(1, crystal1.attack);
		Assert.AreEqual(1, crystal1.curHealth);
	}

	[Test]
	public void TestManySparksWithLightning()
	{
		GameModel.AddAlly(testCard);
		
		Assert.AreEqual(1, testCard.attack);
		Assert.AreEqual(1, testCard.curHealth);
		
		ShadowEraCard card2 = new ShadowEraCard(CARD_NUMBER, 0);
		GameModel.AddAlly(card2);

		Assert.AreEqual(2, testCard.attack);
		Assert.AreEqual(2, testCard.curHealth);
		Assert.AreEqual(2, card2.attack);
		Assert.AreEqual(2, card2.curHealth);
		
		ShadowEraCard card3 = new ShadowEraCard(CARD_NUMBER, 0);
		GameModel.AddAlly(card3);

		// Each of three copies counts two others, giving 3/3.
		Assert.AreEqual(3, testCard.attack);
		Assert.AreEqual(3, testCard.curHealth);
		Assert.AreEqual(3, card2.attack);
		Assert.AreEqual(3, card2.curHealth);
		Assert.AreEqual(3, card3.attack);
		Assert.AreEqual(3, card3.curHealth);
		
		ShadowEraCard card4 = new ShadowEraCard(CARD_NUMBER, 0);
		GameModel.AddAlly(card4);

		Assert.AreEqual(4, testCard.attack);
		Assert.AreEqual(4, testCard.curHealth);
		Assert.AreEqual(4, card2.attack);
		Assert.AreEqual(4, card2.curHealth);
		Assert.AreEqual(4, card3.attack);
		Assert.AreEqual(4, card3.curHealth);
		Assert.AreEqual(4, card4.attack);
		Assert.AreEqual(4, card4.curHealth);
		
		// testCard drops to 3 health before card 74 targets it and card2.
		testCard.Damage(1);

		ShadowEraCard lightning = new ShadowEraCard(74, 1);
		lightning.SetTarget(testCard);
		lightning.SetTarget(card2);
		lightning.OnCast();
		
		testCard.Update(5.0f);
		card2.Update(5.0f);

		Assert.True(GameModel.GraveyardContains(testCard));
		Assert.True(GameModel.GraveyardContains(card2));
		// With two copies left, each gets +1 over its base 1.
		Assert.AreEqual(2, card3.curHealth);
		Assert.AreEqual(2, card4.curHealth);
	}
}
