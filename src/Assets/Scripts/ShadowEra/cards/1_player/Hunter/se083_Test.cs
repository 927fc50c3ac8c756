/*
 * Tests for card 83. The lone ally is the only target, and right after OnCast it is expected to be
 * on fire with exactly 2 health below its maximum.
 */
using System;
using System.Collections.Generic;
using SharpUnit;
using UnityEngine;

public class se083_Test : TestCase {

private ShadowEraCard testCard;

static int CARD_NUMBER = 83;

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
	ShadowEraCard hero = new ShadowEraCard(13,1);
	GameModel.SetHero(hero);

	ShadowEraCard val1 = new ShadowEraCard(21,1);
	GameModel.AddAlly(val1);

	List<ShadowEraCard> targets = testCard.GetTargets();
	Assert.AreEqual(1,targets.Count);
	Assert.True(targets[0] == val1);

	testCard.SetTarget(val1);
	testCard.OnCast();

	Assert.True(val1.isOnFire);
	Assert.AreEqual(val1.maxHealth-2,val1.curHealth);
}


}
