/*
 * Tests card 43 of the Prophecies set, whose behaviour matches FireBlastSpellCard. Targeting one
 * of two enemy allies deals that ally 3 damage and sets both allies on fire.
 */
using UnityEngine;
using SharpUnit;

public class ex043_Test : SharpUnit.TestCase {
	private ShadowEraCard testCard;

	public ex043_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(43, CardSet.Prophecies, 0);
	}
	
	public override void TearDown() {
	}

	[SharpUnit.Test]
	public void TestFireDamage() {
		ShadowEraCard ally0 = new ShadowEraCard(21, 1);
		ShadowEraCard ally1 = new ShadowEraCard(21, 1);
		GameModel.AddAlly(ally0);
		GameModel.AddAlly(ally1);

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		testCard.SetTarget(ally0);
		testCard.OnCast();
		Assert.AreEqual(ally0.maxHealth-3, ally0.curHealth);
		Assert.True(ally0.isOnFire);
		Assert.True(ally1.isOnFire);
	}
}
