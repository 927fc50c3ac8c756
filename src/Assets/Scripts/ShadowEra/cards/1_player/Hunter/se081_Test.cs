/*
 * Tests for card 81. Only the item is a target, not the ally, and casting onto it raises its
 * attack from 2 to 3 until the attachment is removed.
 */
using System;
using System.Collections.Generic;
using SharpUnit;
using UnityEngine;

public class se081_Test : TestCase {

private ShadowEraCard testCard;

static int CARD_NUMBER = 81;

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

	ShadowEraCard minion = new ShadowEraCard(21,1);
	GameModel.AddAlly(minion);

	ShadowEraCard item = new ShadowEraCard(185,0);
	GameModel.AddItem(item);

	List<ShadowEraCard> targets = testCard.GetTargets();
	Assert.AreEqual(1,targets.Count);
	Assert.True(targets[0] == item);

	testCard.SetTarget(item);
	testCard.OnCast();

	Assert.AreEqual(3,item.attack);
	Assert.True(item.attachedCards[0] == testCard);

	// Removal runs with side 1 current; the item's attachedCards must then be empty.
	GameModel.SetCurSide(1);
	item.RemoveAttachCards();
	Assert.AreEqual(0,item.attachedCards.Count);
	Assert.AreEqual(2,item.attack); //reduced back to normal

}

}
