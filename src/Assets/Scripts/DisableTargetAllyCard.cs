/*
 * Checks that casting the card with a side-1 ally as target puts the card into play and disables
 * that ally with a countdown of 1.
 */
using UnityEngine;

public class DisableTargetAllyCard_Test : SharpUnit.TestCase {
	
	private ShadowEraCard testCard;
	
	public DisableTargetAllyCard_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(12, CardSet.Prophecies, 0);
	}
	
	public override void TearDown() {
	}
	
	[SharpUnit.Test]
	public void TestAbility() {
		ShadowEraCard target = new ShadowEraCard(21, 1);
		GameModel.AddAlly(target);
		target.SetExhausted(false);
		
		GameModel.AddHand(testCard);
		// With no resources on either side, NumberOfTargets compares 0 >= 0 and asks for one
		// target.
		GameModel.Cast(testCard);
		
		testCard.SetTarget(target);
		testCard.OnCast();
		
		SharpUnit.Assert.True( GameModel.AlliesContains(testCard) );
		SharpUnit.Assert.True( target.IsDisabled() );
		SharpUnit.Assert.AreEqual(1, target.disabledCountdown);
	}
}
