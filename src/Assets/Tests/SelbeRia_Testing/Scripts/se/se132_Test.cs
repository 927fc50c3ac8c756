/*
 * Tests card 132 on a fresh GameModel. The tests cover targets on both sides, returning an ally to
 * its owner's hand and dropping the health of 9 that card 129 gave it, and sending a stolen ally
 * back to its original owner's hand. They also check that full hands block the cast, and that the
 * hand and deck sizes after a return are as expected when a card 109 from the Prophecies set is
 * attached.
 */
using System.Collections.Generic;
using UnityEngine;
using SharpUnit;

public class se132_Test:TestCase
{
	private ShadowEraCard testCard;
	private static int CARD_NUMBER = 132;
	
	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER,0);
	}
	
	public override void TearDown ()
	{
	}
	
	[Test]
	public void TestSetup()
	{
		Assert.AreEqual(CARD_NUMBER,testCard.cardNumber);
	}

	[Test]
	public void TestValidTarget()
	{
		ShadowEraCard s0 = new ShadowEraCard(21,0);
		ShadowEraCard s1 = new ShadowEraCard(22,1);
		GameModel.AddAlly(s0);
		GameModel.AddAlly(s1);
		
		Assert.True(testCard.CanCast());
		
		List<ShadowEraCard> itms = testCard.GetTargets();
		// Allies come back in board order, side 0's ally before side 1's.
		Assert.AreEqual(2,itms.Count);
		Assert.True(itms[0] == s0);
		Assert.True(itms[1] == s1);
	}
	
	[Test]
	public void TestOnCard()
	{
		ShadowEraCard dieCastCathedral= new ShadowEraCard(129,0);
		ShadowEraCard bearTamer = new ShadowEraCard(21,0);
		GameModel.AddAlly(bearTamer);
		
		dieCastCathedral.SetTarget(bearTamer);
		dieCastCathedral.OnCast();
		
		testCard.SetTarget(bearTamer);
		testCard.OnCast();
		Assert.True(GameModel.HandCount() == 1);
		Assert.True(GameModel.GetHand(0) == bearTamer);
		// A max and current health of 4 show that the effect of the card 129 attachment is gone
		// once the ally is back in hand.
		Assert.True(bearTamer.curHealth == 4);
		Assert.True(bearTamer.maxHealth == 4);
	}
	
	[Test]
	public void TestWithStolenCard()
	{
		//Setup Target
		ShadowEraCard jasmineRosecult = new ShadowEraCard(21,1);
		GameModel.AddDeck (jasmineRosecult);
		
		//Steal Target
		ShadowEraCard player_p0 = new ShadowEraCard(1,0);
		GameModel.SetHero(player_p0);
		ShadowEraCard player_p1 = new ShadowEraCard(1,1);
		GameModel.SetHero(player_p1);
		ShadowEraCard dimensionRipper = new ShadowEraCard(182,0);
		GameModel.AddItem(dimensionRipper);
		
		// The hero attack with card 182 in play moves the side-1 card from side 0's deck into side
		// 0's hand. It is then cast from there.
		GameModel.Attack(player_p0,player_p1);
		
		Assert.AreEqual(1,GameModel.HandCount());
		Assert.True(GameModel.HandContains(jasmineRosecult));
		GameModel.Cast(jasmineRosecult);
		
		//Cast itemUnstable
		ShadowEraCard unstableResonator = new ShadowEraCard(132,0);
		GameModel.AddHand(unstableResonator);
		GameModel.Cast(unstableResonator);
		unstableResonator.SetTarget(jasmineRosecult);
		unstableResonator.OnCast();
		
		//Check outcome
		Assert.AreEqual(0,GameModel.HandCount());
		// The stolen card must leave the caster's hand and go to its original owner's hand.
		Assert.AreEqual(1,GameModel.EnemyHandCount());
		Assert.True(GameModel.EnemyHandContains(jasmineRosecult));
	}
	
	[Test]
	public void TestFullHands()
	{
		GameModel.AddHand(new ShadowEraCard(21,0));
		GameModel.AddHand(new ShadowEraCard(21,0));
		GameModel.AddHand(new ShadowEraCard(21,0));
		GameModel.AddHand(new ShadowEraCard(21,0));
		GameModel.AddHand(new ShadowEraCard(21,0));
		GameModel.AddHand(new ShadowEraCard(21,0));
		GameModel.AddHand (testCard);
		ShadowEraCard bearTamer = new ShadowEraCard(21,0);
		GameModel.AddAlly(bearTamer);
		// With seven cards in hand, counting the tested card, casting still works on the caster's
		// own ally.
		Assert.True(testCard.CanCast());
		
		GameModel.AddHand(new ShadowEraCard(21,1));
		GameModel.AddHand(new ShadowEraCard(21,1));
		GameModel.AddHand(new ShadowEraCard(21,1));
		GameModel.AddHand(new ShadowEraCard(21,1));
		GameModel.AddHand(new ShadowEraCard(21,1));
		GameModel.AddHand(new ShadowEraCard(21,1));
		GameModel.AddHand(new ShadowEraCard(21,1));
		// Seven side-1 cards are put in a hand and the ally's original owner is set to 1, so the
		// ally now counts against side 1's hand and the cast is refused.
		bearTamer.originalOwner = 1;
		Assert.False(testCard.CanCast());
	}

	[Test]
	public void TestWithTreasuredHeirloom()
	{
		GameModel.AddHand(new ShadowEraCard(21,0));
		GameModel.AddHand(new ShadowEraCard(21,0));
		GameModel.AddHand(new ShadowEraCard(21,0));
		GameModel.AddHand(new ShadowEraCard(21,0));
		GameModel.AddHand(new ShadowEraCard(21,0));
		GameModel.AddHand (testCard);
		GameModel.AddDeck(new ShadowEraCard(21,0));
		GameModel.AddDeck(new ShadowEraCard(21,0));
		GameModel.AddDeck(new ShadowEraCard(21,0));
		ShadowEraCard bearTamer = new ShadowEraCard(21,0);
		GameModel.AddAlly(bearTamer);
		
		ShadowEraCard itmTreasuredHeirlooom = new ShadowEraCard(109,CardSet.Prophecies,0);
		GameModel.AddHand (itmTreasuredHeirlooom);
		GameModel.Cast(itmTreasuredHeirlooom);
		itmTreasuredHeirlooom.SetTarget(bearTamer);
		itmTreasuredHeirlooom.OnCast();
		Assert.AreEqual(1,bearTamer.attachedCards.Count);
		
		GameModel.Cast(testCard);
		testCard.SetTarget(bearTamer);
		testCard.OnCast();
		
		Assert.True(GameModel.HandContains(bearTamer));
		// Before the cast, the hand holds five cards plus the tested card plus card 109. Card 109
		// leaves the hand when cast, and the tested card leaves when cast. Adding the returned
		// ally gives 7, and the deck drops from 3 to 2.
		Assert.AreEqual(7,GameModel.HandCount());
		Assert.AreEqual(2,GameModel.DeckCount());
		
	}
}
