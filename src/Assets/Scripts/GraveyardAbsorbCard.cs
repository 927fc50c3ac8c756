/*
 * Tests that casting the card with a graveyard ally as target consumes that ally for +1 attack and
 * +1 health. A second test checks that allies on the board, on either side, do not change its
 * target list.
 */
using UnityEngine;

public class GraveyardAbsorbCard_Test : SharpUnit.TestCase {
	
	private ShadowEraCard testCard;
	
	public GraveyardAbsorbCard_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(16, CardSet.Prophecies, 0);
	}
	
	public override void TearDown() {
	}
	
	[SharpUnit.Test]
	public void TestIncreaseAttackAndHealth() {
		GameModel.AddHand(testCard);
		
		int attack = testCard.attack;
		int health = testCard.curHealth;
		
		ShadowEraCard graveAlly = new ShadowEraCard(21, 0);
		GameModel.AddGraveyard(graveAlly);
		
		GameModel.Cast(testCard);
		
		testCard.SetTarget(graveAlly);
		testCard.OnCast();
		
		SharpUnit.Assert.AreEqual(attack + 1, testCard.attack);
		SharpUnit.Assert.AreEqual(health + 1, testCard.curHealth);
		// OnCast hands the target to RemoveFromTheGame, so the absorbed ally must no longer be in
		// the graveyard.
		SharpUnit.Assert.False( GameModel.GraveyardContains(graveAlly) );
	}
	
	[SharpUnit.Test]
	public void TestWithProtector() {
		GameModel.AddHand(testCard);
		ShadowEraCard graveAlly = new ShadowEraCard(21, 0);
		GameModel.AddGraveyard(graveAlly);
		SharpUnit.Assert.AreEqual(1, testCard.GetTargets().Count);
		
		ShadowEraCard protector = new ShadowEraCard(40, 0);
		GameModel.AddAlly(protector);
		
		ShadowEraCard protector2 = new ShadowEraCard(40, 1);
		GameModel.AddAlly(protector2);
		
		// GetTargets reads only the two graveyards, so the count must stay 1 after both protectors
		// enter play.
		SharpUnit.Assert.AreEqual(1, testCard.GetTargets().Count);
	}
}
