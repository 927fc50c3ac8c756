/*
 * Checks that an ally carrying the attachment loses only 2 health from a 3-damage hit.
 */
using System;
using SharpUnit;

public class AttachmentDamageReducer_Test : TestCase {
	private ShadowEraCard testCard;
	
	public AttachmentDamageReducer_Test() {
		
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(106, CardSet.Prophecies, 0);
	}
	
	public override void TearDown() {
		
	}
	
	[Test]
	public void TestReducedDamage() {
		ShadowEraCard target = new ShadowEraCard(21, 0);
		GameModel.AddAlly(target);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(target);
		testCard.OnCast();
		Assert.True(target.attachedCards.Contains(testCard));
		target.Damage(3);
		GameModel.Update(10f);
		// A reduction of 1 matches the single attached card, which is the reducer itself.
		Assert.AreEqual(target.maxHealth-2, target.curHealth);
	}
}
