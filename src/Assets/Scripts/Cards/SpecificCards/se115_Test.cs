/*
 * Tests card 115: a hero 17 that cannot attack on its own can attack while the card is in play,
 * and loses that again once the card is removed from the items.
 */
using UnityEngine;
using SharpUnit;

public class se115_Test : TestCase {

	ShadowEraCard testCard;
	
	private static int CARD_NUMBER = 115;

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
	}

	public override void TearDown() {}

	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestUse() {
		// Expected CanAttack value while the card is in play.
		bool canUse = true;

		ShadowEraCard hero1 = new ShadowEraCard(17, 0);
		GameModel.SetHero(hero1);

		ShadowEraCard hero2 = new ShadowEraCard(17, 1);
		GameModel.SetHero(hero2);

		Assert.True(!hero1.CanAttack());

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		Assert.True(hero1.CanAttack() == canUse);

		GameModel.RemoveItem(testCard);

		Assert.True(!hero1.CanAttack());
	}
}
