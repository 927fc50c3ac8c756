/*
 * Tests for the double banish card. TestUse checks which enemy allies qualify as the second target
 * and that each banished ally lands at the end of its own side's deck. TestWithProtector checks
 * that the item with id 175 on side 1 removes every second-stage target until it is destroyed.
 */
using UnityEngine;
using System;
using SharpUnit;

public class DoubleBanishCard_Test : TestCase
{
	private ShadowEraCard testCard;
	public DoubleBanishCard_Test() : base()
	{
	}

	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(93, CardSet.Prophecies);
	}
	
	public override void TearDown ()
	{
		
	}

	[Test]
	public void TestUse ()
	{
		ShadowEraCard ally = new ShadowEraCard(22, 0);
		GameModel.AddAlly(ally);

		ShadowEraCard enemy = new ShadowEraCard(44, 1);
		ShadowEraCard enemy2 = new ShadowEraCard(47, 1);
		ShadowEraCard enemy3 = new ShadowEraCard(49, 1);
		GameModel.AddAlly(enemy);
		GameModel.AddAlly(enemy2);
		GameModel.AddAlly(enemy3);

		ShadowEraCard deckCard = new ShadowEraCard(26, 0);
		ShadowEraCard enemyDeckCard = new ShadowEraCard(51, 1);
		GameModel.AddDeck(deckCard);
		GameModel.AddDeck(enemyDeckCard);

		// Side 0 is the caster, so ally is the own-side first target and the three side-1 cards
		// are enemies.
		GameModel.SetCurSide(0);

		Assert.AreEqual(1, GameModel.DeckCount(0));
		Assert.AreEqual(1, GameModel.DeckCount(1));

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		testCard.SetTarget(ally);

		// Only enemy and enemy2 are expected, so by GetTargets' rules enemy3 fails the cast cost
		// limit, has steadfast, or cannot be targeted.
		Assert.AreEqual(2, testCard.GetTargets().Count);
		Assert.True(testCard.GetTargets().Contains(enemy));
		Assert.True(testCard.GetTargets().Contains(enemy2));

		testCard.SetTarget(enemy);
		testCard.OnCast();

		// Each deck grows from 1 to 2.
		Assert.AreEqual(2, GameModel.DeckCount(0));
		Assert.AreEqual(2, GameModel.DeckCount(1));
		// Index 1 shows that the banished card is placed after the deck card that was already
		// there.
		Assert.True(GameModel.GetDeck(1) == ally);
		Assert.True(GameModel.GetEnemyDeck(1) == enemy);
	}

	[Test]
	public void TestWithProtector ()
	{
		ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemyHero);
		
		ShadowEraCard enemyS = new ShadowEraCard(21, 1);
		GameModel.AddAlly(enemyS);

		ShadowEraCard ally = new ShadowEraCard(21, 0);
		GameModel.AddAlly(ally);

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		// Choosing the own ally moves GetTargets to the enemy-ally stage, where enemyS is the only
		// candidate.
		testCard.SetTarget(ally);

		Assert.AreEqual(1, testCard.GetTargets().Count);
		ShadowEraCard item = new ShadowEraCard(175, 1);
		GameModel.AddItem(item);

		// With the item in play on side 1, enemyS no longer qualifies.
		Assert.AreEqual(0, testCard.GetTargets().Count);
		
		item.Damage(99);
		// After the item is destroyed and updated, the single target is available again.
		item.Update(2f);
		
		Assert.AreEqual(1, testCard.GetTargets().Count);
	}
}
