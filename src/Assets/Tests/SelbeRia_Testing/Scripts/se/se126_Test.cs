/*
 * Tests card 126 against a fresh GameModel built in SetUp. TestEffect casts it on a side-1 ally
 * and expects that ally's attack to be dealt to the side-1 hero, and the ally to end up at 0
 * health or in the graveyard. TestWithIntoTheForest first casts card 86 for side 0 and ends the
 * turn. It then expects card 126 cast from side 1 to target only side 0's ally, and expects both
 * the ally and card 126 to end up in the graveyard.
 */
using System.Collections.Generic;
using UnityEngine;
using SharpUnit;

public class se126_Test:TestCase
{
	private ShadowEraCard testCard;
	private static int CARD_NUMBER = 126;
	
	public override void SetUp ()
	{
		// A new model for each test keeps boards, hands and graveyards from leaking between tests.
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER,0);
	}
	
	public override void TearDown ()
	{
	}
	
	[Test]
	public void TestSetup()
	{
		Assert.AreEqual(CARD_NUMBER,testCard.cardNumber);
	}

	[Test]
	public void TestEffect()
	{
		ShadowEraCard player0hero = new ShadowEraCard(1,1);
		GameModel.SetHero(player0hero);
		
		ShadowEraCard bearTamer = new ShadowEraCard(21,1);
		GameModel.AddAlly(bearTamer);
		// The ally is marked as not exhausted before the cast.
		bearTamer.SetExhausted(false);
		
		GameModel.AddHand(testCard);
		testCard.SetTarget(bearTamer);
		testCard.OnCast();
		
		Assert.AreEqual(player0hero.maxHealth - bearTamer.attack,player0hero.curHealth);
		// Updating for 20 seconds gives the game time to finish the ally's death.
		bearTamer.Update(20f);
		Assert.True(GameModel.GraveyardContains(bearTamer) || bearTamer.curHealth == 0);
	}
	
	[Test]
	public void TestWithIntoTheForest()
	{
		ShadowEraCard player0hero = new ShadowEraCard(1,0);
		GameModel.SetHero(player0hero);
		
		ShadowEraCard bearTamer = new ShadowEraCard(21,0);
		GameModel.AddAlly(bearTamer);
		
		ShadowEraCard itf = new ShadowEraCard(86,0);
		GameModel.AddHand(itf);
		GameModel.Cast (itf);
		// After card 86, the side-0 hero can no longer be targeted, so the ally below is the only
		// valid target.
		Assert.False(player0hero.CanBeTargetedBy(null));
		GameModel.EndTurn();
		
		ShadowEraCard wolfRidersHorn = new ShadowEraCard(126,1);
		GameModel.AddHand(wolfRidersHorn);
		Assert.True(wolfRidersHorn.CanCast());
		List<ShadowEraCard> targets = wolfRidersHorn.GetTargets();
		Assert.AreEqual(1,targets.Count);
		Assert.True(targets[0] == bearTamer);
		wolfRidersHorn.SetTarget(bearTamer);
		wolfRidersHorn.OnCast();
		
		bearTamer.Update(20f);
		Assert.True(GameModel.GraveyardContains(bearTamer));
		Assert.True(GameModel.GraveyardContains(wolfRidersHorn));
	}
}
