/*
 * Tests for card 84. It is cast with no target and ends up first in the hero's attachedCards,
 * after which a second cast is refused.
 */
using System;
using SharpUnit;
using UnityEngine;

public class se084_Test : TestCase {

private ShadowEraCard testCard;

static int CARD_NUMBER = 84;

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
	ShadowEraCard enemyHero = new ShadowEraCard(13,1);
	GameModel.SetHero(enemyHero);

	ShadowEraCard hero = new ShadowEraCard(1,0);
	GameModel.SetHero(hero);

	ShadowEraCard lanceItem = new ShadowEraCard(185,0);
	GameModel.AddItem(lanceItem);

	ShadowEraCard val1 = new ShadowEraCard(21,1);
	GameModel.AddAlly(val1);

	ShadowEraCard val2 = new ShadowEraCard(21,1);
	GameModel.AddAlly(val2);

	Assert.True(testCard.CanCast());

	testCard.OnCast();
	Assert.True(hero.attachedCards[0] == testCard);

	Assert.False(testCard.CanCast());

	// The first attack leaves the hero unexhausted; only the second attack exhausts it, and both
	// allies end at 2 health.
	GameModel.Attack(GameModel.GetHero(),val1);
	Assert.False(GameModel.GetHero().isExhausted);

	GameModel.Attack(GameModel.GetHero(),val2);
	Assert.True(GameModel.GetHero().isExhausted);


	Assert.AreEqual(2,val1.curHealth);
	Assert.AreEqual(2,val2.curHealth);


	// With side 1 current, RemoveAttachCards on val1 leaves it with no attachments.
	GameModel.SetCurSide(1);
	val1.RemoveAttachCards();
	Assert.AreEqual(0,val1.attachedCards.Count);

}


}
