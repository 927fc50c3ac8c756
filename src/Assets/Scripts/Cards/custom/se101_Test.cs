/*
 * Tests card 101, which takes two targets: a ready own ally first, then an enemy ally. After
 * OnCast, the first can no longer attack, the second is at 0 health and only the cast card is in
 * the graveyard. TestTargets adds side-0 allies one at a time, each in a state that rules it out,
 * and checks that only the first stays a valid pick until time passes.
 */
using UnityEngine;
using SharpUnit;

public class se101_Test : TestCase {
	private ShadowEraCard testCard;

	private static int CARD_NUMBER = 101;
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
	}
	
	public override void TearDown() {
	}
	
	/**
	 Test that this card defaults correctly
	 **/
	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void DestroyTargetAlly() {
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);
		
		ShadowEraCard hero1 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero1);
		
		ShadowEraCard target1 = new ShadowEraCard(21, 0);
		GameModel.AddAlly(target1);
		target1.SetExhausted(false);
		
		Assert.AreEqual(true, target1.CanAttack());
		
		ShadowEraCard target2 = new ShadowEraCard(21, 1);
		GameModel.AddAlly(target2);
		
		GameModel.AddItem(testCard);
		
		Assert.AreEqual(true, testCard.CanCast());
		
		// StartTargeting clears targets, so the first SetTarget comes from the own-ally list and
		// the second from the enemy list.
		testCard.StartTargeting();
		testCard.SetTarget(target1);
		testCard.SetTarget(target2);
		
		testCard.OnCast();
		
		// Advances 1 second before health and graveyard are checked.
		target2.Update(1f);
		
		Assert.AreEqual(false, target1.CanAttack());
		Assert.AreEqual(0, target2.curHealth);
		Assert.AreEqual(1, GameModel.GraveyardCount());
	}
	
	[Test]
	public void TestTargets() {
		ShadowEraCard target1 = new ShadowEraCard(21, 0);
		GameModel.AddAlly(target1);
		target1.SetExhausted(false);
		// Attack is set to 0 to show that attack plays no part in eligibility.
		target1.attack = 0;
		
		Assert.AreEqual(1, testCard.GetTargets().Count);
		
		ShadowEraCard target2 = new ShadowEraCard(21, 0);
		GameModel.AddAlly(target2);
		// The next allies are ruled out in turn by being exhausted, disabled for 2, targeted by
		// card 111 from side 1, and frozen.
		target2.SetExhausted(true);
		
		Assert.AreEqual(1, testCard.GetTargets().Count);
		
		ShadowEraCard target3 = new ShadowEraCard(21, 0);
		GameModel.AddAlly(target3);
		target3.Disable(2);
		
		Assert.AreEqual(1, testCard.GetTargets().Count);
		
		ShadowEraCard target4 = new ShadowEraCard(21, 0);
		GameModel.AddAlly(target4);
		
		ShadowEraCard moonlight = new ShadowEraCard(111, 1);
		moonlight.SetTarget(target4);
		moonlight.OnCast();
		
		Assert.AreEqual(1, testCard.GetTargets().Count);
		
		ShadowEraCard target5 = new ShadowEraCard(21, 0);
		GameModel.AddAlly(target5);
		target5.Freeze(2f);
		
		Assert.AreEqual(1, testCard.GetTargets().Count);
		
		// Two EndTurn calls are enough for one of the ruled-out allies to qualify again, giving 2
		// targets.
		GameModel.EndTurn();
		GameModel.EndTurn();
		
		Assert.AreEqual(2, testCard.GetTargets().Count);
		
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		
		// After four more EndTurn calls and the destruction of card 111, all five allies are
		// valid.
		moonlight.Damage(99);
		moonlight.Update (2f);
		
		Assert.AreEqual(5, testCard.GetTargets().Count);
	}
}
