/*
 * Checks that casting card 188 from side 0's hand, with hero card 3, costs that hero 1 health once
 * Update(3.0f) has run.
 */
using UnityEngine;
using SharpUnit;

public class se188_Test : TestCase {

	private ShadowEraCard testCard;
	private static int CARD_NUMBER = 188;
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
	}
	
	public override void TearDown() {
	}
	
	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestOnSummon() {
		ShadowEraCard myHero = new ShadowEraCard(3, 0);
		GameModel.SetHero(myHero);
		GameModel.AddHand(testCard);

		GameModel.Cast(testCard);
		myHero.Update(3.0f);
		Assert.AreEqual(myHero.maxHealth-1, myHero.curHealth);
	}

}
