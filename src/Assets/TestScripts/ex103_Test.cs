/*
 * Tests card 103 through the model's keyword checks. Attached to card1, it should stop card1
 * counting as a Protector or using Stealth. The other two tests read GetAttackTargets for a side 0
 * ally. Once incense leaves no targets, attaching the card to card2 makes card2 a target. With the
 * card on hero2, card2hidden and hero2 are both targets; card2hidden drops out after
 * GameModel.Cast is used on hero2, and it returns two turn ends later.
 */
using SharpUnit;
using System;
using System.Collections.Generic;

public class ex103_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex103_Test(){
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(103, CardSet.Prophecies);
	}
	
	public override void TearDown()
	{
	}
	
	[Test]
	public void TestRemovePassiveAndDecreaseAttack(){
		GameModel.AddHand(testCard);
		
		ShadowEraCard card1 = new ShadowEraCard(40, 1);
		
		GameModel.AddAlly(card1);
		GameModel.Cast(testCard);
		testCard.SetTarget(card1);
		testCard.OnCast();
		
		Assert.True(card1.attachedCards.Contains(testCard));
		Assert.False(GameModel.CheckIsProtector(card1));
		Assert.False(GameModel.CheckCanUseStealth(card1));
	}
	
	[Test]
	public void TestCantBeHidden(){
		GameModel.SetHero(new ShadowEraCard(1, 0));
		GameModel.SetHero(new ShadowEraCard(1, 1));
		
		ShadowEraCard card1 = new ShadowEraCard(21, 0);
		
		GameModel.AddAlly(card1);
		
		ShadowEraCard card2 = new ShadowEraCard(21, 1);
		
		GameModel.AddAlly(card2);
		
		GameModel.EndTurn();
		
		ShadowEraCard incense = new ShadowEraCard(108, 1);
		GameModel.AddHand(incense);
		GameModel.Cast(incense);
		GameModel.EndTurn();
		
		// With incense cast, card1 starts with no attack targets, so the later single target
		// appears only after the attachment.
		List<ShadowEraCard> targets = GameModel.GetAttackTargets(card1);
		Assert.AreEqual(0, targets.Count);
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(card2);
		testCard.OnCast();
		
		targets = GameModel.GetAttackTargets(card1);
		Assert.AreEqual(1, targets.Count);
		Assert.True(targets.Contains(card2));
	}
	
	[Test]
	public void TestWithMoonstalker(){
		ShadowEraCard hero1 = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero1);
		
		ShadowEraCard hero2 = new ShadowEraCard(18, 1);
		GameModel.SetHero(hero2);
		
		ShadowEraCard card1hidden = new ShadowEraCard(21, 0);
		GameModel.AddAlly(card1hidden);
		
		ShadowEraCard card2hidden = new ShadowEraCard(21, 1);
		GameModel.AddAlly(card2hidden);
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(hero2);
		testCard.OnCast();
		
		List<ShadowEraCard> targets = GameModel.GetAttackTargets(card1hidden);
		Assert.AreEqual(2, targets.Count);
		Assert.True(targets.Contains(card2hidden));
		Assert.True(targets.Contains(hero2));
		
		GameModel.EndTurn();
		
		hero2.shadowEnergy = 10;
		GameModel.Cast(hero2);
		
		GameModel.EndTurn();
		
		targets = GameModel.GetAttackTargets(card1hidden);
		Assert.AreEqual(1, targets.Count);
		Assert.True(targets.Contains(hero2));
		Assert.False(targets.Contains(card2hidden));
		
		// Two more turn ends are needed before card2hidden can be targeted again.
		GameModel.EndTurn();
		
		GameModel.EndTurn();
		
		targets = GameModel.GetAttackTargets(card1hidden);
		Assert.AreEqual(2, targets.Count);
		Assert.True(targets.Contains(card2hidden));
		Assert.True(targets.Contains(hero2));
	}
	
}
