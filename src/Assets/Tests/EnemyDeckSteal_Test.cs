using UnityEngine;
using System.Linq;
using SharpUnit;

public class EnemyDeckSteal_Test : TestCase
{
	private ShadowEraCard testCard;
	
	private static int CARD_NUMBER = 125;
	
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
	public void TestCanUseAbility()
	{
		ShadowEraCard hero = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero);

		// AddDeck fills the current side's deck, so switch to 1 to stock the enemy deck.
		GameModel.SetCurSide(1);
		GameModel.AddDeck(new ShadowEraCard(21, 1));
		GameModel.SetCurSide(0);
		
		// Cast (This will get rid of the deck so we dont deck ourselves for the next test)
		testCard.OnCast();

		// Rest and recast to try to draw from the AI
		testCard.SetAbilityExhausted(false);
		Assert.AreEqual(0, GameModel.EnemyDeckCount());
		Assert.AreEqual(1, GameModel.HandCount());
		testCard.OnCast();
		// Update applies the pending empty-deck damage, so the enemy hero ends at 29.
		GameModel.GetEnemyHero().Update(1.0f);
		
		Assert.AreEqual(29, GameModel.GetEnemyHero().curHealth);
	}
}
