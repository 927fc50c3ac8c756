/*
 * Tests for the card built from id 10 of CardSet.Prophecies and for what becomes of cards attached
 * to it. Attachments are made by calling SetTarget and OnCast directly on the attaching card.
 * Results are checked through attachedCards, attack and curHealth, or through the zone each card
 * ends in after testCard is destroyed with Damage(99) and Update. Across the tests, a side-0
 * attachment returns to hand when testCard dies, but goes to the graveyard when the hand is full
 * or when testCard leaves play without dying. A side-1 attachment goes to the graveyard.
 */
using UnityEngine;

public class ex010_Test : SharpUnit.TestCase {
	
	private ShadowEraCard testCard;
	
	public ex010_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(10, CardSet.Prophecies, 0);
	}
	
	public override void TearDown() {
	}
	
	[SharpUnit.Test]
	public void TestAttachmentBuff() {
		GameModel.AddAlly(testCard);
		
		int attack = testCard.attack;
		int health = testCard.curHealth;
		
		ShadowEraCard p = new ShadowEraCard(88, 0);
		p.SetTarget(testCard);
		p.OnCast();
		
		SharpUnit.Assert.AreEqual(1, testCard.attachedCards.Count);
		SharpUnit.Assert.AreEqual(attack + 1, testCard.attack);
		SharpUnit.Assert.AreEqual(health + 1, testCard.curHealth);
		
		// Destroying the attachment itself removes it from attachedCards at once, with no Update,
		// and its +1/+1 goes with it.
		p.Damage(99);
		
		SharpUnit.Assert.AreEqual(0, testCard.attachedCards.Count);
		SharpUnit.Assert.AreEqual(attack, testCard.attack);
		SharpUnit.Assert.AreEqual(health, testCard.curHealth);
	}
	
	[SharpUnit.Test]
	public void TestOnDeath() {
		GameModel.AddAlly(testCard);
		
		ShadowEraCard p1 = new ShadowEraCard(88, 0);
		p1.SetTarget(testCard);
		p1.OnCast();
		
		SharpUnit.Assert.AreEqual(1, testCard.attachedCards.Count);
		
		ShadowEraCard p2 = new ShadowEraCard(88, 1);
		p2.SetTarget(testCard);
		p2.OnCast();
		
		SharpUnit.Assert.AreEqual(2, testCard.attachedCards.Count);
		
		// p1 belongs to side 0 like testCard, and p2 to side 1; only p1 is expected back in hand.
		testCard.Damage(99);
		testCard.Update(10f);
		
		SharpUnit.Assert.True( GameModel.GraveyardContains(p2) );
		SharpUnit.Assert.True( GameModel.HandContains(p1) );
		SharpUnit.Assert.False( GameModel.GraveyardContains(p1) );
	}
	
	[SharpUnit.Test]
	public void TestAbilityWhenNotKilled() {
		GameModel.AddAlly(testCard);
		
		ShadowEraCard p1 = new ShadowEraCard(88, 0);
		p1.SetTarget(testCard);
		p1.OnCast();
		
		SharpUnit.Assert.AreEqual(1, testCard.attachedCards.Count);
		
		ShadowEraCard p2 = new ShadowEraCard(88, 1);
		p2.SetTarget(testCard);
		p2.OnCast();
		
		SharpUnit.Assert.AreEqual(2, testCard.attachedCards.Count);
		
		ShadowEraCard doctorHand = new ShadowEraCard(132, 0);
		GameModel.AddHand(doctorHand);
		GameModel.Cast(doctorHand);
		
		doctorHand.SetTarget(testCard);
		doctorHand.OnCast();
		
		// doctorHand sends testCard to hand instead of killing it. The same kind of p1 that
		// returned in TestOnDeath is now expected in the graveyard.
		testCard.Update(10f);
		
		SharpUnit.Assert.True( GameModel.HandContains(testCard) );
		SharpUnit.Assert.True( GameModel.GraveyardContains(p2) );
		SharpUnit.Assert.False( GameModel.HandContains(p1) );
		SharpUnit.Assert.True( GameModel.GraveyardContains(p1) );
	}
	
	[SharpUnit.Test]
	public void TestWithMoreAttachments() {
		GameModel.AddAlly(testCard);
		
		ShadowEraCard medicalAlchemyHand = new ShadowEraCard(109, CardSet.Prophecies, 0);
		GameModel.AddHand(medicalAlchemyHand);
		GameModel.Cast(medicalAlchemyHand);
		
		medicalAlchemyHand.SetTarget(testCard);
		medicalAlchemyHand.OnCast();
		
		ShadowEraCard growthHand = new ShadowEraCard(123, CardSet.Prophecies, 0);
		GameModel.AddHand(growthHand);
		GameModel.Cast(growthHand);
		
		growthHand.SetTarget(testCard);
		growthHand.OnCast();
		
		SharpUnit.Assert.AreEqual(2, testCard.attachedCards.Count);
		
		testCard.Damage(99);
		testCard.Update(10f);
		
		SharpUnit.Assert.True( GameModel.HandContains(medicalAlchemyHand) );
		SharpUnit.Assert.True( GameModel.HandContains(growthHand) );
		// Both side-0 attachments return, and they are the only two cards in hand.
		SharpUnit.Assert.AreEqual(2, GameModel.HandCount());
	}
	
	[SharpUnit.Test]
	public void TestWithFullHand() {
		GameModel.AddHand(new ShadowEraCard(21, 0));
		GameModel.AddHand(new ShadowEraCard(21, 0));
		GameModel.AddHand(new ShadowEraCard(21, 0));
		GameModel.AddHand(new ShadowEraCard(21, 0));
		GameModel.AddHand(new ShadowEraCard(21, 0));
		GameModel.AddHand(new ShadowEraCard(21, 0));
		GameModel.AddHand(new ShadowEraCard(21, 0));
		
		// Seven cards already fill the hand before testCard enters play.
		GameModel.AddAlly(testCard);
		
		ShadowEraCard p1 = new ShadowEraCard(88, 0);
		p1.SetTarget(testCard);
		p1.OnCast();
		
		SharpUnit.Assert.AreEqual(1, testCard.attachedCards.Count);
		
		ShadowEraCard p2 = new ShadowEraCard(88, 1);
		p2.SetTarget(testCard);
		p2.OnCast();
		
		SharpUnit.Assert.AreEqual(2, testCard.attachedCards.Count);
		
		testCard.Damage(99);
		testCard.Update(10f);
		
		SharpUnit.Assert.True( GameModel.GraveyardContains(p2) );
		// With seven cards already in hand, p1 is expected in the graveyard rather than in hand.
		SharpUnit.Assert.False( GameModel.HandContains(p1) );
		SharpUnit.Assert.True( GameModel.GraveyardContains(p1) );
	}
	
	[SharpUnit.Test]
	public void TestWithCripplingBlow() {
		GameModel.AddAlly(testCard);
		
		int attack = testCard.attack;
		int health = testCard.curHealth;
		
		ShadowEraCard p1 = new ShadowEraCard(67, 1);
		p1.SetTarget(testCard);
		p1.OnCast();
		
		SharpUnit.Assert.AreEqual(1, testCard.attachedCards.Count);
		// p1 here is built for side 1; it sets attack to 0 outright while adding 1 health.
		SharpUnit.Assert.AreEqual(0, testCard.attack);
		SharpUnit.Assert.AreEqual(health + 1, testCard.curHealth);
		
		ShadowEraCard medicalAlchemyHand = new ShadowEraCard(109, CardSet.Prophecies, 0);
		medicalAlchemyHand.SetTarget(testCard);
		medicalAlchemyHand.OnCast();
		
		SharpUnit.Assert.AreEqual(2, testCard.attachedCards.Count);
		// The second attachment adds health, but attack stays at 0 while p1 is attached.
		SharpUnit.Assert.AreEqual(0, testCard.attack);
		SharpUnit.Assert.AreEqual(health + 2, testCard.curHealth);
		
		p1.Damage(99);
		// The asserts below are made after GameStateActivate with the action state, not right
		// after p1.Damage.
		GameModel.GameStateActivate(GameState.GameStateType.action);
		
		SharpUnit.Assert.AreEqual(1, testCard.attachedCards.Count);
		// With p1 gone only medicalAlchemyHand remains; attack is expected two above its original
		// value and health one above.
		SharpUnit.Assert.AreEqual(attack + 1 + 1, testCard.attack);
		SharpUnit.Assert.AreEqual(health + 1, testCard.curHealth);
		
		p1.SetTarget(testCard);
		p1.OnCast();
		
		SharpUnit.Assert.AreEqual(2, testCard.attachedCards.Count);
		// Re-attaching p1 puts attack back to 0 even though the other attachment is still there.
		SharpUnit.Assert.AreEqual(0, testCard.attack);
		SharpUnit.Assert.AreEqual(health + 2, testCard.curHealth);
	}
}
