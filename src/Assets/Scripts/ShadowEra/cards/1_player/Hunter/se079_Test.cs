/*
 * SharpUnit tests for card 79. SetUp replaces the static GameModel.model so each test starts from
 * an empty game, then builds the card under test.
 */
using System;
using System.Collections.Generic;
using SharpUnit;
using UnityEngine;

public class se079_Test : TestCase {

private ShadowEraCard testCard;

static int CARD_NUMBER = 79;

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
public void TestValidTargets () {
	ShadowEraCard hero = new ShadowEraCard(13,1);
	GameModel.SetHero(hero);

	ShadowEraCard val1 = new ShadowEraCard(22,1);
	GameModel.AddAlly(val1);

	ShadowEraCard valid2 = new ShadowEraCard(29,1);

	ShadowEraCard shield = new ShadowEraCard(23,1);

	ShadowEraCard val3 = new ShadowEraCard(21,1);

	shield.Damage(1);

	GameModel.AddAlly(valid2);
	GameModel.AddAlly(shield);
	GameModel.AddAlly(val3);

	List<ShadowEraCard> targets = testCard.GetTargets();
	// Damaging one ally before adding it does not remove it from the list; all five come back in
	// insertion order, hero first.
	Assert.AreEqual(5,targets.Count);
	Assert.True(targets[0] == hero);
	Assert.True(targets[1] == val1);
	Assert.True(targets[2] == valid2);
	Assert.True(targets[3] == shield);
	Assert.True(targets[4] == val3);



}

[Test]
public void TestTargetIsDamaged () {
	ShadowEraCard hero = new ShadowEraCard(1,1);
	GameModel.SetHero(hero);

	ShadowEraCard target1 = new ShadowEraCard(21,1);
	target1.castCost = 2;
	GameModel.AddAlly(target1);

	ShadowEraCard target2 = new ShadowEraCard(21,1);
	target2.castCost = 2;
	GameModel.AddAlly(target2);

	testCard.shadowEnergy = 10;
	Assert.True(testCard.CanCast());

	// Both allies are set as targets before a single OnCast. After Update(4) on each, both are
	// expected at 2 health.
	testCard.SetTarget(target1);
	testCard.SetTarget(target2);
	testCard.OnCast();

	target1.Update(4);
	target2.Update(4);

	Assert.AreEqual(2,target1.curHealth);
	Assert.AreEqual(2,target2.curHealth);


}


}
