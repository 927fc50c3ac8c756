/*
 * Tests card 116 healing the hero by 4 and clearing harmful state: attachments from the other
 * side, fire, poison and freezing. Two tests use cards moved from side 1 to side 0. They check
 * that the current ownerSide, not originalOwner, decides which attachments are kept.
 */
using UnityEngine;
using System;
using SharpUnit;

public class se116_Test : TestCase {

	ShadowEraCard testCard;

	private static int CARD_NUMBER = 116;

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

		// Hero 17 starts at 28; after 5 damage it is at 23, so a heal of 4 gives the 27 checked
		// later.
		Assert.AreEqual(28, hero.curHealth);
		hero.Damage(5);
		Assert.AreEqual(23, hero.curHealth);

		// Card 73 belongs to side 1, so it counts as hostile and must be removed; card 114 belongs
		// to side 0 and must stay.
		ShadowEraCard moltenArmor = new ShadowEraCard(73, 1);
		hero.AttachCard(moltenArmor);
		moltenArmor.SetTarget(testCard);

		ShadowEraCard priestAura = new ShadowEraCard(114, 0);
		hero.AttachCard(priestAura);
		priestAura.SetTarget(hero);

		// Both attachments are confirmed before the cast, so the later count of 1 proves exactly
		// one was removed.
		Assert.AreEqual(2, hero.attachedCards.Count);

		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		Assert.AreEqual(27, hero.curHealth);
		Assert.AreEqual(1, hero.attachedCards.Count);
		Assert.True(priestAura == hero.attachedCards[0]);
	}

	[Test]
	public void TestWithStolenCards() {
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);
		
		Assert.AreEqual(30, hero.curHealth);

		ShadowEraCard enemy = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemy);

		// Casting card 65 raises the hero from 30 to 40; the one attachment counted at the end of
		// this test comes from it.
		ShadowEraCard steal = new ShadowEraCard(65, 0);
		GameModel.AddHand(steal);
		GameModel.Cast(steal);

		Assert.AreEqual(40, hero.curHealth);

		// With item 182 in play, the attack puts card2 from side 1's deck into side 0's hand,
		// where it has ownerSide 0 while originalOwner stays 1.
		ShadowEraCard gem = new ShadowEraCard(182, 0);
		GameModel.AddItem(gem);

		ShadowEraCard card1 = new ShadowEraCard(21, 0);
		card1.originalOwner = 0;
		GameModel.AddDeck(card1);
		ShadowEraCard card2 = new ShadowEraCard(116, 1);
		card2.originalOwner = 1;
		GameModel.AddDeck(card2);

		GameModel.Attack(hero, enemy);

		Assert.AreEqual(1, GameModel.HandCount());
		Assert.True(GameModel.HandContains(card2));
		Assert.AreEqual(0, card2.ownerSide);
		Assert.AreEqual(1, card2.originalOwner);

		// 40 - 10 = 30; the cast then heals 4 to 34 and leaves the side-0 attachment alone.
		hero.Damage(10);
		Assert.AreEqual(30, hero.curHealth);

		GameModel.Cast(card2);
		Assert.AreEqual(34, hero.curHealth);
		Assert.AreEqual(1, hero.attachedCards.Count);
	}

	[Test]
	public void TestWithStolenAttachment() {
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);
		
		Assert.AreEqual(30, hero.curHealth);

		ShadowEraCard enemy = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemy);

		ShadowEraCard gem = new ShadowEraCard(182, 0);
		GameModel.AddItem(gem);

		ShadowEraCard card1 = new ShadowEraCard(21, 0);
		card1.originalOwner = 0;
		GameModel.AddDeck(card1);
		// Here card 65 is the one that changes sides; once side 0 casts it, its attachment is
		// owned by side 0, so the later card 116 keeps it.
		ShadowEraCard card2 = new ShadowEraCard(65, 1);
		card2.originalOwner = 1;
		GameModel.AddDeck(card2);

		GameModel.Attack(hero, enemy);

		Assert.AreEqual(1, GameModel.HandCount());
		Assert.True(GameModel.HandContains(card2));
		Assert.AreEqual(0, card2.ownerSide);
		Assert.AreEqual(1, card2.originalOwner);

		GameModel.Cast(card2);
		Assert.AreEqual(40, hero.curHealth);

		hero.Damage(10);

		ShadowEraCard priestAura = new ShadowEraCard(116, 0);
		GameModel.AddHand(priestAura);
		GameModel.Cast(priestAura);
		Assert.AreEqual(34, hero.curHealth);
		Assert.AreEqual(1, hero.attachedCards.Count);
	}

	[Test]
	public void TestWithOtherEffects() {
		ShadowEraCard hero = new ShadowEraCard(17, 0);
		GameModel.SetHero(hero);

		Assert.AreEqual(28, hero.curHealth);
		hero.Damage(5);
		Assert.AreEqual(23, hero.curHealth);

		// Fire, poison and a freeze of 2 are set so the cast can be shown to clear all three as
		// well as heal 23 to 27.
		hero.SetOnFire(null);
		hero.Poison(null);
		hero.Freeze(2);

		Assert.True(hero.isOnFire);
		Assert.True(hero.isPoisoned);
		Assert.AreEqual(2f, hero.frozenCountdown);

		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		Assert.AreEqual(27, hero.curHealth);
		Assert.False(hero.isOnFire);
		Assert.False(hero.isPoisoned);
		Assert.AreEqual(0f, hero.frozenCountdown);
	}
}
