/*
 * Tests for card 82. The lone ally is its only target, and right after OnCast, with no Update
 * call, the target is expected to be both poisoned and exhausted.
 */
using System;
using System.Collections.Generic;
using SharpUnit;
using UnityEngine;

public class se082_Test : TestCase {

private ShadowEraCard testCard;

static int CARD_NUMBER = 82;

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

	ShadowEraCard target = new ShadowEraCard(21,1);
	GameModel.AddAlly(target);

	List<ShadowEraCard> targets = testCard.GetTargets();
	Assert.AreEqual(1,targets.Count);
	Assert.True(targets[0] == target);

	testCard.SetTarget(target);
	testCard.OnCast();
	
	Assert.True(target.isPoisoned);
	Assert.True(target.isExhausted);
}


}
