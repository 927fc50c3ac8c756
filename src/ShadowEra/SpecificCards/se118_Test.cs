/*
 * Tests card 118. In the first test it is cast on the only enemy ally; after the delay the card is
 * gone and the ally is disabled for a turn, then recovers. The second test checks the attack that
 * happens during the cast, and that the disabled ally deals no damage back when attacked.
 */
using UnityEngine;
using System;
using SharpUnit;

public class se118_Test : TestCase {

	ShadowEraCard testCard;
	
	private static int CARD_NUMBER = 118;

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
	public void TestOnlyOneEnemyAlly() {
		ShadowEraCard hero = new ShadowEraCard(17, 0);
		GameModel.SetHero(hero);
		ShadowEraCard enemy = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemy);

		// Three deck cards per side back the EndTurn calls below.
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		GameModel.AddDeck(new ShadowEraCard(21, 1));
		GameModel.AddDeck(new ShadowEraCard(21, 1));
		GameModel.AddDeck(new ShadowEraCard(21, 1));

		ShadowEraCard lackey = new ShadowEraCard(47, 0);
		GameModel.AddAlly(lackey);
		ShadowEraCard woodsman = new ShadowEraCard(21, 1);
		GameModel.AddAlly(woodsman);

		GameModel.EndTurn();
		GameModel.EndTurn();

		testCard.SetTarget(woodsman);
		testCard.OnCast();
		// The updates of 20 and then 5 move time past the delay set by OnCast.
		testCard.Update(20f);

		// the bomb just blew up and damaged the hero
		testCard.Update(5f);

		// Only the side-1 hero loses health, by the woodsman's attack; the woodsman and the lackey
		// are unhurt, and the attachment is gone.
		Assert.AreEqual(woodsman.maxHealth, woodsman.curHealth);
		Assert.AreEqual(enemy.maxHealth - woodsman.attack, enemy.curHealth);
		Assert.AreEqual(lackey.maxHealth, lackey.curHealth);
		Assert.AreEqual(0, woodsman.attachedCards.Count);	// the bomb blew up, so no more bomb.

		GameModel.EndTurn();

		GameModel.Update(5f);

		Assert.True(woodsman.IsDisabled());  // disabled after attacking enmy with healthy defender

		GameModel.EndTurn();
		GameModel.EndTurn();
		// Two more turn ends clear the disable, and nothing has re-attached.
		Assert.False(woodsman.IsDisabled());
		Assert.AreEqual(0, woodsman.attachedCards.Count);
	}

	[Test]
	public void TestCantDefend() {
		ShadowEraCard lackey = new ShadowEraCard(21, 0);
		GameModel.AddAlly(lackey);
		// Both allies are set to attack 1, and the woodsman is readied so CanAttack passes inside
		// OnCast.
		lackey.attack = 1;

		ShadowEraCard hero = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero);
		ShadowEraCard woodsman = new ShadowEraCard(21, 1);
		GameModel.AddAlly(woodsman);
		woodsman.attack = 1;
		woodsman.SetExhausted(false);

		testCard.SetTarget(woodsman);
		testCard.OnCast();

		// The attack happens inside OnCast itself: the side-1 hero loses 1, and the woodsman's
		// disabled countdown is already raised.
		Assert.AreEqual(hero.maxHealth - 1, hero.curHealth);
		Assert.True(woodsman.disabledCountdown > 0);

		testCard.Update(20f);

		// The disabled woodsman deals no damage back, so the lackey stays at full health.
		GameModel.Attack(lackey, woodsman);
		Assert.AreEqual(lackey.maxHealth, lackey.curHealth);
	}
}
