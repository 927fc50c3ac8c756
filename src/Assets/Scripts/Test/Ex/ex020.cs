/*
 * Tests for Prophecies card 20, checking that it may attack targets a plain card 21 on the same
 * side may not. Each case puts a blocking effect on side 1: Void Spider, an Iron Golem protector,
 * a hero with stealth, Agent Rex or Night Owl. It then compares GetAttackTargets for the test card
 * against a card 21 ally. SetUp builds a fresh GameModel for every test.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class ex020_Test : TestCase
{
	ShadowEraCard testCard;
	
	public ex020_Test()
		: base()
	{
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(20, CardSet.Prophecies, 0);
	}
	
	public override void TearDown()
	{
	}

	
	
	[Test]
	public void TestIgnoreStealth()
	{
		GameModel.AddAlly(testCard);
		ShadowEraCard ally = new ShadowEraCard(29, 1);	// Void Spider
		GameModel.AddAlly(ally);
		
		List<ShadowEraCard> targets = GameModel.GetAttackTargets(testCard, false);
		Assert.AreEqual(1, targets.Count);
		
		ShadowEraCard attackCard = new ShadowEraCard(21, 0);
		GameModel.AddAlly(attackCard);
		
		targets = GameModel.GetAttackTargets(attackCard, false);
		// The contrast matters: the test card got one target against the same board, so only its
		// own ability explains the difference.
		Assert.AreEqual(0, targets.Count);	// Can't target because of stealth
	}
	
	[Test]
	public void TestIgnoreProtector()
	{
		GameModel.AddAlly(testCard);
		ShadowEraCard ally = new ShadowEraCard(40, 1);	// Iron Golem
		GameModel.AddAlly(ally);
		ShadowEraCard attackable = new ShadowEraCard(21, 1);
		GameModel.AddAlly(attackable);
		
		List<ShadowEraCard> targets = GameModel.GetAttackTargets(testCard, false);
		// The test card sees both enemy allies, while the card 21 attacker below sees only the
		// Iron Golem that guards the other one.
		Assert.AreEqual(2, targets.Count);
		
		ShadowEraCard attackCard = new ShadowEraCard(21, 0);
		GameModel.AddAlly(attackCard);
		
		targets = GameModel.GetAttackTargets(attackCard, false);
		Assert.AreEqual(1, targets.Count);	// Can't target because of protector
	}
	
	[Test]
	public void TestIgnoreStealthOnHero()
	{
		GameModel.AddAlly(testCard);
		// The card is readied before the checks so its only possible target is the enemy hero.
		testCard.SetExhausted(false);
		ShadowEraCard ally = new ShadowEraCard(18, 1);	// Nightwind Monarch
		GameModel.SetHero(ally);
		
		List<ShadowEraCard> targets = GameModel.GetAttackTargets(testCard, false);
		Assert.AreEqual(1, targets.Count);
		
		// Casting the hero card uses its ability, which gives the hero stealth for the check that
		// follows.
		GameModel.Cast(ally);
		
		targets = GameModel.GetAttackTargets(testCard, false);
		Assert.AreEqual(1, targets.Count);	// Can attack even though hero has stealth
		
		ShadowEraCard attackCard = new ShadowEraCard(21, 0);
		GameModel.AddAlly(attackCard);
		
		targets = GameModel.GetAttackTargets(attackCard, false);
		Assert.AreEqual(0, targets.Count);	// Can't target anything because of hero's stealth only for Valnotec cards.
	}
	
	[Test]
	public void TestAgentRex()
	{
		GameModel.AddAlly(testCard);
		ShadowEraCard agent = new ShadowEraCard(80, CardSet.Prophecies, 1);	// Agent Rex
		GameModel.AddAlly(agent);
		
		List<ShadowEraCard> targets = GameModel.GetAttackTargets(testCard, false);
		Assert.AreEqual(1, targets.Count);
		
		ShadowEraCard attackCard = new ShadowEraCard(21, 0);
		GameModel.AddAlly(attackCard);
		
		targets = GameModel.GetAttackTargets(attackCard, false);
		Assert.AreEqual(0, targets.Count);	// Can't target because of Agent Rex
	}
	
	[Test]
	public void TestWithNightOwl()
	{
		GameModel.AddAlly(testCard);
		ShadowEraCard ally = new ShadowEraCard(71, CardSet.Prophecies, 1);	// Night Owl
		GameModel.AddAlly(ally);
		
		// As in the other cases, the test card gets one target and the card 21 ally gets none,
		// which shows the blocking effect is live on this board.
		List<ShadowEraCard> targets = GameModel.GetAttackTargets(testCard, false);
		Assert.AreEqual(1, targets.Count);
		
		ShadowEraCard attackCard = new ShadowEraCard(21, 0);
		GameModel.AddAlly(attackCard);
		
		targets = GameModel.GetAttackTargets(attackCard, false);
		Assert.AreEqual(0, targets.Count);	// Can't target because of Night Owl
	}
}
