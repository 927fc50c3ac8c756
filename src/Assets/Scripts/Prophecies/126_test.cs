using SharpUnit;
using UnityEngine;
using System.Linq;

public class SteadfastAuraCard_Test : TestCase
{
	private ShadowEraCard testCard;

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(126, CardSet.Prophecies, 0);
	}

	public override void TearDown()
	{
	}
	[Test]
	public void TestAbility()
	{
		GameModel.SetHero(new ShadowEraCard(1,0));
		GameModel.AddHand(testCard); //give user the card so it can be cast;
		GameModel.Cast(testCard);
		Assert.True(GameModel.ItemsContains(testCard));//check if the item is in items before we call an action
		ShadowEraCard allyA = new ShadowEraCard(21, 0);
		GameModel.AddAlly(allyA);//make an Ally
		ShadowEraCard allyEnemyA = new ShadowEraCard(21, 1);
		GameModel.AddAlly(allyEnemyA);
		// Steadfast reaches only the caster's allies; the enemy ally on side 1 must not get it.
		Assert.True(GameModel.CheckHasSteadfast(allyA));
		Assert.False(GameModel.CheckHasSteadfast(allyEnemyA));
	}
	[Test]
	public void TestWithTidalWave()
	{
		GameModel.SetHero(new ShadowEraCard(1,0));
		GameModel.AddHand(testCard); //give user the card so it can be cast;
		GameModel.Cast(testCard);
		Assert.True(GameModel.ItemsContains(testCard));//check if the item is in items before we call an action
		ShadowEraCard allyA = new ShadowEraCard(21, 0);
		GameModel.AddAlly(allyA);//make an Ally
		ShadowEraCard allyEnemyA = new ShadowEraCard(21, 1);
		GameModel.AddAlly(allyEnemyA);
		Assert.True(GameModel.CheckHasSteadfast(allyA));
		Assert.False(GameModel.CheckHasSteadfast(allyEnemyA));
		// Both allies are expected in the graveyard after Tidal Wave, so steadfast here does not
		// keep an ally on the field against this card.
		ShadowEraCard tidalWave = new ShadowEraCard(93,0); // tidal wave
		GameModel.AddHand(tidalWave); //give user the card so it can be cast;
		GameModel.Cast(tidalWave);
		allyA.Update(2); //update may be needed to see the effect faster
		allyEnemyA.Update(2);
		Assert.True(GameModel.GraveyardContains(allyA));
		Assert.True(GameModel.GraveyardContains(allyEnemyA));
	}
}
