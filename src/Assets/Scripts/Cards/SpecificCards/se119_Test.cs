/*
 * Tests card 119. While the caster has an ally the hero gets no healing, and with no allies it
 * gains 2 per round. Destroying the card stops that, and a second copy cannot be cast once one is
 * attached.
 */
using UnityEngine;
using System;
using SharpUnit;

public class se119_Test : TestCase {

	ShadowEraCard testCard;
	
	private static int CARD_NUMBER = 119;

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
	}

	public override void TearDown() {}

	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestUse() {
		ShadowEraCard hero = new ShadowEraCard(17, 0);
		GameModel.SetHero(hero);
		ShadowEraCard enemy = new ShadowEraCard(17, 1);
		GameModel.SetHero(enemy);

		GameModel.AddDeck(new ShadowEraCard(1, 0));
		GameModel.AddDeck(new ShadowEraCard(1, 0));
		GameModel.AddDeck(new ShadowEraCard(1, 0));
		GameModel.AddDeck(new ShadowEraCard(1, 0));

		ShadowEraCard lackey = new ShadowEraCard(47, 0);
		GameModel.AddAlly(lackey);

		// Hero 17 starts at 28; 7 damage leaves 21, low enough to see a 2-point heal.
		Assert.AreEqual(28, hero.curHealth);
		hero.Damage(7);
		Assert.AreEqual(21, hero.curHealth);

		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		GameModel.EndTurn();
		GameModel.EndTurn();
		Assert.AreEqual(21, hero.curHealth);  // while minion is alive no change

		// With the ally gone, one round heals 21 to 23.
		GameModel.RemoveAlly(lackey);
		GameModel.EndTurn();
		GameModel.EndTurn();
		Assert.AreEqual(23, hero.curHealth);  // no lackey, but still poor valnotec
		
		// 99 damage plus an update removes the card from play, so the next round must leave health
		// at 23.
		testCard.Damage(99);
		testCard.Update(2f);
		GameModel.EndTurn();
		GameModel.EndTurn();
		// shouldn't regenerate anymore
		Assert.AreEqual(23, hero.curHealth);
	}

	[Test]
	public void TestStacking() {
		ShadowEraCard hero = new ShadowEraCard(17, 0);
		GameModel.SetHero(hero);

		ShadowEraCard card1 = new ShadowEraCard(119, 0);
		GameModel.AddHand(card1);
		ShadowEraCard card2 = new ShadowEraCard(119, 0);
		GameModel.AddHand(card2);

		Assert.True(card1.CanCast());
		Assert.True(card2.CanCast());

		GameModel.Cast(card1);
		// Once the first copy is attached, the second reports that it cannot be cast.
		Assert.AreEqual(1, hero.attachedCards.Count);
		Assert.False(card2.CanCast());
	}
}
