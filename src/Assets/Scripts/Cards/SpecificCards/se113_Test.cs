/*
 * Tests for card 113: which enemy allies it can target, that a cast followed by an update removes
 * the target, and how the target count and CanCast change as allies are added.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SharpUnit;

public class se113_Test : TestCase {

	ShadowEraCard testCard;
	
	private static int CARD_NUMBER = 113;

	public override void SetUp() {
		// GameModel is shared static state; a fresh model per test keeps heroes, allies and items
		// from leaking between tests.
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
	}

	public override void TearDown() {}

	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TargetIsValid() {
		ShadowEraCard hero1 = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero1);

		ShadowEraCard hero2 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero2);

		// Three side-1 allies cost 4, 3 and 2; only the cost 3 and cost 2 ones are expected as
		// targets, in the order they were added.
		GameModel.AddAlly(new ShadowEraCard(21, 1) { castCost = 4 });

		ShadowEraCard small = new ShadowEraCard(21, 1);
		small.castCost = 3;
		GameModel.AddAlly(small);

		ShadowEraCard small2 = new ShadowEraCard(21, 1);
		small2.castCost = 2;
		GameModel.AddAlly(small2);

		List<ShadowEraCard> targets = testCard.GetTargets();

		Assert.AreEqual(2, targets.Count);
		Assert.True(targets[0] == small);
		Assert.True(targets[1] == small2);
	}

	[Test]
	public void TargetIsKilled() {
		ShadowEraCard hero1 = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero1);

		ShadowEraCard hero2 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero2);

		ShadowEraCard ally = new ShadowEraCard(21, 1);
		ally.castCost = 3;
		GameModel.AddAlly(ally);

		// The card is placed among the items before casting, and the ally is advanced by 10 before
		// the enemy ally count is checked.
		GameModel.AddItem(testCard);
		testCard.SetTarget(ally);
		testCard.OnCast();
		ally.Update(10);

		Assert.AreEqual(0, GameModel.EnemyAlliesCount());
	}

	[Test]
	public void TestTargetsWithProtector() {
		Assert.AreEqual(0, testCard.GetTargets().Count);
		Assert.False(testCard.CanCast());

		GameModel.AddAlly(new ShadowEraCard(21, 1) { castCost = 2 });
		Assert.AreEqual(1, testCard.GetTargets().Count);
		Assert.True(testCard.CanCast());

		// Adding ally 40 to the same side drops the target list to empty, and CanCast with it,
		// even though the cheap ally is still there.
		ShadowEraCard ally = new ShadowEraCard(40, 1);
		GameModel.AddAlly(ally);
		Assert.AreEqual(0, testCard.GetTargets().Count);
		Assert.False(testCard.CanCast());
	}
}
