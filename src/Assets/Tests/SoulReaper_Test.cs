/*
 * Casts card 123 through GameModel.Cast with two ally cards in the graveyard, then checks the heal
 * and what is left in the graveyard.
 */
using UnityEngine;
using System.Linq;
using SharpUnit;

public class SoulReaper_Test : TestCase
{
	private ShadowEraCard testCard;
	
	private static int CARD_NUMBER = 123;
	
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
		bool TRUE = true;
		
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);
		
		Assert.AreEqual(30, hero.curHealth);
		
		hero.Damage(3);
		
		Assert.AreEqual(27, hero.curHealth);

		GameModel.SetCurSide(0);
		ShadowEraCard card1 = new ShadowEraCard(21, 0);
		ShadowEraCard card2 = new ShadowEraCard(26, 0);
		GameModel.AddGraveyard(card1);
		GameModel.AddGraveyard(card2);
		
		Assert.AreEqual(2, GameModel.GraveyardCount());
		
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		hero.Update(7.0f);
		
		// 27 plus 2 for each of the two allies would be 31; the test expects the hero's maximum of
		// 30.
		Assert.AreEqual(30, hero.curHealth);
		// The two allies are gone and only the cast card remains.
		Assert.AreEqual(1, GameModel.GraveyardCount());
		Assert.True(GameModel.GraveyardContains(testCard) == TRUE);
	}
}
