/*
 * Tests for card 80: its target list, the AI choice, the attack and defend lock after casting, and
 * the end of that lock after four EndTurn calls.
 */
using System;
using System.Collections.Generic;
using SharpUnit;
using UnityEngine;

public class se080_Test : TestCase {

private ShadowEraCard testCard;

static int CARD_NUMBER = 80;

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
public void TestAll () {
	// This ally is built with 0 as second argument and added before the hero, and it is expected
	// to be left out of GetTargets.
	ShadowEraCard noTarget = new ShadowEraCard(21,0);
	GameModel.AddAlly(noTarget);

	ShadowEraCard hero = new ShadowEraCard(13,1);
	GameModel.SetHero(hero);

	ShadowEraCard target = new ShadowEraCard(21,1);
	target.castCost = 5;
	GameModel.AddAlly(target);

	ShadowEraCard target2 = new ShadowEraCard(21,1);
	target2.castCost = 2;
	GameModel.AddAlly(target2);

	GameModel.GetEnemyAlly(0).isExhausted = false;
	GameModel.GetEnemyAlly(1).isExhausted = false;
	List<ShadowEraCard> targets = testCard.GetTargets();
	Assert.AreEqual(2,targets.Count);
	Assert.True(targets[0] == target);
	Assert.True(targets[1] == target2);

	targets.Clear();
	// Of castCost 5 and 2, the AI picks the 5.
	targets.Add(testCard.AI_PickBestTarget());
	Assert.AreEqual(1,targets.Count);
	Assert.True(targets[0] == target);

	testCard.SetTarget(target);
	testCard.OnCast();

	Assert.False(target.CanAttack());
	Assert.False(target.CanDefend());


	// Four EndTurn calls are enough for the target to attack and defend again.
	GameModel.EndTurn();
	GameModel.EndTurn();
	GameModel.EndTurn();
	GameModel.EndTurn();

	Assert.True(target.CanAttack());
	Assert.True(target.CanDefend());

}

[Test]
public void TestTargets () {

	Assert.AreEqual(0,testCard.GetTargets().Count);

	ShadowEraCard enemyMinion = new ShadowEraCard(21,1);
	GameModel.AddAlly(enemyMinion);

	enemyMinion.SetExhausted(false);
	Assert.AreEqual(1,testCard.GetTargets().Count);

	// The target count stays 1 with attack 0 and after Disable(2), so neither excludes the ally.
	enemyMinion.attack = 0;
	Assert.AreEqual(1,testCard.GetTargets().Count);

	enemyMinion.Disable(2);
	Assert.AreEqual(1,testCard.GetTargets().Count);

}


}
