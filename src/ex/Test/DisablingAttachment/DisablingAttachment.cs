/*
 * Checks that the disabling attachment, cast on an ally, strips that ally's earlier attachments,
 * disables it, and later removes itself, one turn end sooner when the ally belongs to the enemy
 * side. Each test starts from a fresh GameModel made in SetUp, puts two other attachments on the
 * ally, casts the test card with that ally targeted, and steps turns with EndTurn while checking
 * the attachment count and disabledCountdown.
 */
using UnityEngine;
using SharpUnit;
using System.Collections.Generic;

public class DisablingAttachment_Test : TestCase {
	ShadowEraCard testCard;
	//Test setup, this runs at the start of every test, make sure to call orignal functions where necessary.
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(84, CardSet.Prophecies);
	}
	//Test shut down, this runs at the end of every test, make sure to call original functions where necessary.
	public override void TearDown() {

	}
	[Test]
	public void TestAbility() {
		ShadowEraCard hero = new ShadowEraCard(2);
		GameModel.SetHero(hero);
		ShadowEraCard villain = new ShadowEraCard(3,1);
		GameModel.SetHero(villain);
		ShadowEraCard ally = new ShadowEraCard(21);
		ally.curHealth = 10;
		GameModel.AddAlly(ally);
		// Two unrelated attachments go on first so the cast can be shown to remove them: the count
		// drops from 2 to 1 and both end up in the graveyard.
		ShadowEraCard attach1 = new ShadowEraCard(67);
		attach1.SetTarget(ally);
		attach1.OnCast();
		ShadowEraCard attach2 = new ShadowEraCard(66);
		attach2.SetTarget(ally);
		attach2.OnCast();
		Assert.AreEqual(2, ally.attachedCards.Count);
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(ally);
		testCard.OnCast();
		Assert.AreEqual(1,ally.attachedCards.Count);
		Assert.True(GameModel.GraveyardContains(attach2));
		Assert.True(GameModel.GraveyardContains(attach1));
		// An own-side target takes the Disable(1) branch and starts endCount at 0, so two
		// OnTurnEnd calls are needed before the card removes itself.
		Assert.AreEqual(1, ally.disabledCountdown);
		GameModel.EndTurn (); 
		Assert.AreEqual(1,ally.attachedCards.Count);
		List<ShadowEraCard> attackTargets = GameModel.GetAttackTargets(null,false);
		Assert.AreEqual(1, attackTargets.Count);
		GameModel.EndTurn (); 
		Assert.AreEqual(1,ally.attachedCards.Count);
		Assert.AreEqual(1, ally.disabledCountdown);
		GameModel.EndTurn (); 
		// After the third turn end, an Update lets the card's Damage(99) finish. The attachment is
		// then gone, disabledCountdown is forced back to 0 and the ally is not exhausted.
		testCard.Update(2f);
		Assert.AreEqual(0,ally.attachedCards.Count);
		Assert.AreEqual(0, ally.disabledCountdown);
		Assert.False(ally.isExhausted);
							
	}

	[Test]
	public void TestAbilityOnEnemy() {
		ShadowEraCard hero = new ShadowEraCard(2);
		GameModel.SetHero(hero);
		ShadowEraCard villain = new ShadowEraCard(3,1);
		GameModel.SetHero(villain);
		ShadowEraCard ally = new ShadowEraCard(21,1);
		ally.curHealth = 10;
		GameModel.AddAlly(ally);
		ShadowEraCard attach1 = new ShadowEraCard(67);
		attach1.SetTarget(ally);
		attach1.OnCast();
		ShadowEraCard attach2 = new ShadowEraCard(66);
		attach2.SetTarget(ally);
		attach2.OnCast();
		Assert.AreEqual(2, ally.attachedCards.Count);
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(ally);
		testCard.OnCast();
		Assert.AreEqual(1,ally.attachedCards.Count);
		Assert.True(GameModel.GraveyardContains(attach2));
		Assert.True(GameModel.GraveyardContains(attach1));
		// An enemy target takes the Disable(2) branch with endCount starting at 1, so one
		// OnTurnEnd reaches 2. Here two EndTurn calls already leave the ally bare, against three
		// calls plus an Update for an own-side ally.
		Assert.True(ally.disabledCountdown > 0);
		GameModel.EndTurn (); 
		Assert.AreEqual(1,ally.attachedCards.Count);
		List<ShadowEraCard> attackTargets = GameModel.GetAttackTargets(null,false);
		Assert.AreEqual(1, attackTargets.Count);
		GameModel.EndTurn (); 
		Assert.AreEqual(0,ally.attachedCards.Count);
		Assert.AreEqual(0, ally.disabledCountdown);
		Assert.False(ally.isExhausted);
							
  }
}
