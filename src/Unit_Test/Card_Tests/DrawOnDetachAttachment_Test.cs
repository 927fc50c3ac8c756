/*
 * Tests the attachment's +1 attack and its draw-two on detach in four cases: the ally is killed,
 * the attachments are removed directly, the hand is already full, and another card's ability
 * returns the attachment to hand. Each detach test puts three cards in the deck, so the number of
 * draws can be read from hand and deck sizes.
 */
using System;
using SharpUnit;

public class DrawOnDetachAttachment_Test : TestCase {
	private ShadowEraCard testCard;
	
	public DrawOnDetachAttachment_Test() {
		
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(109, CardSet.Prophecies, 0);
	}
	
	public override void TearDown() {
		
	}
	
	[Test]
	public void TestIncreaseAttack() {
		ShadowEraCard target = new ShadowEraCard(21, 0);
		GameModel.AddAlly(target);
		int normalAttack = target.attack;
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(target);
		testCard.OnCast();
		
		Assert.AreEqual(normalAttack+1, target.attack);
	}
	
	[Test]
	public void TestWhenAllyIsKilled() {
		// Three deck cards cover both draws. The attachment is cast out of the hand, so a hand
		// count of 2 means exactly two draws.
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		ShadowEraCard target = new ShadowEraCard(21, 0);
		GameModel.AddAlly(target);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(target);
		testCard.OnCast();
		
		target.Damage(99);
		
		target.Update(5f);
		testCard.Update(5f);
		Assert.True(GameModel.GraveyardContains(target));
		Assert.True(GameModel.GraveyardContains(testCard));
		Assert.AreEqual(2, GameModel.HandCount());
	}
	
	[Test]
	public void TestWhenAttachmentIsRemoved() {
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		ShadowEraCard target = new ShadowEraCard(21, 0);
		GameModel.AddAlly(target);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(target);
		testCard.OnCast();
		
		// Removing the attachments without killing the ally still draws two.
		target.RemoveAttachCards();
		
		target.Update(5f);
		testCard.Update(5f);
		Assert.True(GameModel.GraveyardContains(testCard));
		Assert.AreEqual(2, GameModel.HandCount());
	}
	
	[Test]
	public void TestWithFullHand() {
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		// Six cards stay in hand after the attachment is cast. The expected hand of 7 and deck of
		// 2 mean one draw succeeds and the second takes nothing from the deck.
		GameModel.AddHand(new ShadowEraCard(21, 0));
		GameModel.AddHand(new ShadowEraCard(21, 0));
		GameModel.AddHand(new ShadowEraCard(21, 0));
		GameModel.AddHand(new ShadowEraCard(21, 0));
		GameModel.AddHand(new ShadowEraCard(21, 0));
		GameModel.AddHand(new ShadowEraCard(21, 0));
		ShadowEraCard target = new ShadowEraCard(21, 0);
		GameModel.AddAlly(target);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(target);
		testCard.OnCast();
		
		target.RemoveAttachCards();
		
		target.Update(5f);
		testCard.Update(5f);
		Assert.True(GameModel.GraveyardContains(testCard));
		Assert.AreEqual(7, GameModel.HandCount());
		Assert.AreEqual(2, GameModel.DeckCount());
	}
	
	[Test]
	public void TestWithReturnToHand() {
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		ShadowEraCard target = new ShadowEraCard(21, 0);
		GameModel.AddAlly(target);
		testCard.originalOwner = 1; //move back to your hand
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(target);
		testCard.OnCast();
		
		// A separate card is cast, readied and then used on the attachment. The asserts expect the
		// attachment detached and back in hand, with the deck still at 3, so nothing was drawn.
		ShadowEraCard returnTo = new ShadowEraCard(3, CardSet.Prophecies, 0);
		GameModel.AddHand(returnTo);
		GameModel.Cast(returnTo);
		returnTo.SetExhausted(false);
		GameModel.Cast(returnTo);
		returnTo.SetTarget(testCard);
		returnTo.OnUseAbility();
		
		Assert.AreEqual(0, target.attachedCards.Count);
		Assert.True(GameModel.HandContains(testCard));
		Assert.AreEqual(3, GameModel.DeckCount());
	}
}
