/*
 * Tests for card 120, the Valnotec attachment. They cover which allies it can target, the +2
 * attack and +3 health while attached, the +1 health to other allies when it comes off, and the
 * same card after it moves from side 1's deck into the current hand.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using SharpUnit;

public class ValnotecAttachment_Test : TestCase
{
	private ShadowEraCard testCard;
	
	private static int CARD_NUMBER = 120;
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
	}
	
	public override void TearDown()
	{
	}
	
	[Test]
	public void TestSetup()
	{
		Assert.AreEqual (CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestGetTargets()
	{
		ShadowEraCard invalidAlly1 = new ShadowEraCard(21, 0);
		GameModel.AddAlly(invalidAlly1);
		
		ShadowEraCard validAlly1 = new ShadowEraCard(49, 0);
		GameModel.AddAlly(validAlly1);
		
		ShadowEraCard validAlly2 = new ShadowEraCard(112, 0);
		GameModel.AddAlly(validAlly2);
		
		List<ShadowEraCard> targets = testCard.GetTargets();
		
		// The test expects allies 49 and 112 to pass the subtype filter and 21 to fail it.
		Assert.AreEqual(2, targets.Count);
		Assert.True(targets.Contains(validAlly1));
		Assert.True(targets.Contains(validAlly2));
	}
	
	[Test]
	public void TestAddAndRemove()
	{
		GameModel.AddHand(testCard);
		
		ShadowEraCard targetAlly = new ShadowEraCard(49, 0);
		GameModel.AddAlly(targetAlly);
		
		int targetHealth = targetAlly.curHealth;
		int targetAttack = targetAlly.attack;
		
		ShadowEraCard otherAlly = new ShadowEraCard(21, 0);
		GameModel.AddAlly(otherAlly);
		
		int otherStartingHealth = otherAlly.curHealth;
		
		testCard.SetTarget(targetAlly);
		testCard.OnCast();
		
		Assert.AreEqual(targetAttack + 2, targetAlly.attack);
		Assert.AreEqual(targetHealth + 3, targetAlly.curHealth);
		
		targetAlly.Damage(99);
		// Killing the holder and advancing with Update detaches the card, which gives otherAlly 1
		// health.
		targetAlly.Update(4.0f);
		
		Assert.AreEqual(otherStartingHealth + 1, otherAlly.curHealth);
	}
	
	[Test]
	public void TestStolenCard()
	{
		// Starting setup.
		ShadowEraCard bellows = new ShadowEraCard(120, 1);
		GameModel.AddDeck(bellows);
		
		ShadowEraCard valnotec1 = new ShadowEraCard(21, 0);
		GameModel.AddAlly(valnotec1);
		
		ShadowEraCard valnotec2 = new ShadowEraCard(21, 1);
		GameModel.AddAlly(valnotec2);
		
		ShadowEraCard veyra1 = new ShadowEraCard(1, 0);
		GameModel.SetHero(veyra1);
		
		ShadowEraCard veyra2 = new ShadowEraCard(1, 1);
		GameModel.SetHero(veyra2);
		
		ShadowEraCard claws = new ShadowEraCard(182, 0);
		GameModel.AddItem(claws);

		Assert.AreEqual(4, valnotec1.curHealth);
		Assert.AreEqual(4, valnotec2.curHealth);

		// The test expects this attack, with card 182 added as an item, to put bellows in the
		// current hand.
		GameModel.Attack(veyra1, veyra2);

		Assert.AreEqual(1, GameModel.HandCount());
		Assert.True(GameModel.HandContains(bellows));

		// Cast Bellows
		GameModel.Cast(bellows);
		bellows.SetTarget(valnotec1);
		bellows.OnCast();

		Assert.AreEqual(1, valnotec1.attachedCards.Count);
		// 4 plus the 3 from the attachment; valnotec2 on side 1 is untouched.
		Assert.AreEqual(7, valnotec1.curHealth);
		Assert.AreEqual(4, valnotec2.curHealth);

		// Ensure its detached on its own
		valnotec1.RemoveAttachCards();

		Assert.AreEqual(0, valnotec1.attachedCards.Count);
		// Back to 4 without the bonus, then +1 from the detach; valnotec2 staying at 4 shows the
		// gain reaching only valnotec1's side.
		Assert.AreEqual(5, valnotec1.curHealth);
		Assert.AreEqual(4, valnotec2.curHealth);
	}
}
