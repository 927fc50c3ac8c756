/*
 * Tests for card 86, cast on side 0's hero. Before casting, side 1 can attack the hero and val1;
 * after casting, only val1. A side-1 card 71 cannot target the hero either.
 */
using System;
using System.Collections.Generic;
using SharpUnit;
using UnityEngine;

public class se086_Test : TestCase {
	
	private ShadowEraCard testCard;
	
	static int CARD_NUMBER = 86;
	
	public override void SetUp () {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER,0);
	}
	
	public override void TearDown () {
	}
	
	[Test]
	public void TestSetup () {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}
	
	
	[Test]
	public void TestUse () {
		ShadowEraCard hero = new ShadowEraCard(3,0);
		GameModel.SetHero(hero);

		ShadowEraCard val1 = new ShadowEraCard(26,0);
		GameModel.AddAlly(val1);

		ShadowEraCard enemyHero = new ShadowEraCard(1,1);
		GameModel.SetHero(enemyHero);

		ShadowEraCard val2 = new ShadowEraCard(21,1);
		GameModel.AddAlly(val2);

		GameModel.SetCurSide(1);
		// With side 1 current, the expected attack targets are side 0's hero followed by its ally.
		List<ShadowEraCard> targets = GameModel.GetAttackTargets(null, true);
		Assert.AreEqual(2,targets.Count);
		Assert.True(targets[0] == hero);
		Assert.True(targets[1] == val1);

		GameModel.SetCurSide(0);
		testCard.SetTarget(hero);
		testCard.OnCast();

		GameModel.SetCurSide(1);
		List<ShadowEraCard> targets2 = GameModel.GetAttackTargets(null, true);
		Assert.AreEqual(1,targets2.Count);
		Assert.True(targets2[0] == val1);


		//testing hidden

		ShadowEraCard rogue = new ShadowEraCard(71,1);

		Assert.AreEqual(1,rogue.GetTargets().Count);
		Assert.False(rogue.GetTargets().Contains(hero));


		//invisible
		GameModel.EndTurn();
		GameModel.SetCurSide(1);

		List<ShadowEraCard> targets3 = GameModel.GetAttackTargets(null, true);

		Assert.AreEqual(2,targets3.Count);
		Assert.True(targets3[0] == hero);
		Assert.True(targets3[1] == val1);





	}
	
}
