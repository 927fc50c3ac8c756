/*
 * Checks that attaching the buff gives the ally +2 attack and +1 health, and that damaging the
 * attachment restores both stats with no Update call in between.
 */
using System;
using SharpUnit;

public class UniqueAttachmentBuff_Test : TestCase {
	private ShadowEraCard testCard;
	
	public UniqueAttachmentBuff_Test() {
		
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(110, CardSet.Prophecies, 0);
	}
	
	public override void TearDown() {
		
	}
	
	[Test]
	public void TestIncreaseAttackAndHealth() {
		ShadowEraCard target = new ShadowEraCard(21, 0);
		GameModel.AddAlly(target);
		int normalAttack = target.attack;
		int normalHealth = target.curHealth;
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(target);
		testCard.OnCast();
		Assert.True(target.attachedCards.Contains(testCard));
		Assert.AreEqual(normalAttack+2, target.attack);
		Assert.AreEqual(normalHealth+1, target.curHealth);
		
		testCard.Damage(99);
		Assert.AreEqual(normalAttack, target.attack);
		Assert.AreEqual(normalHealth, target.curHealth);
	}
}
