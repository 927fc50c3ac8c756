/*
 * Checks that card 181, as side 0's item, reaches attack 1 and then 2 as allies are destroyed.
 */
using UnityEngine;
using SharpUnit;

public class se181_Test : TestCase {

	private ShadowEraCard testCard;
	private static int CARD_NUMBER = 181;
	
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
	public void TestOnDestroyed() {
		ShadowEraCard myHero = new ShadowEraCard(1, 0);
		GameModel.SetHero(myHero);
		ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemyHero);
		GameModel.AddAlly(new ShadowEraCard(21, 0));
		GameModel.AddAlly(new ShadowEraCard(21, 0));
		GameModel.AddAlly(new ShadowEraCard(21, 0));
		GameModel.AddAlly(new ShadowEraCard(21, 1));
		GameModel.AddItem(testCard);

		// GetAlly(0) is read again after each destroy, so the second call hits whatever ally now
		// sits at index 0. The side-1 ally is never destroyed.
		GameModel.GetAlly(0).DestroyCard();
		Assert.AreEqual(1, testCard.attack);
		GameModel.GetAlly(0).DestroyCard();
		Assert.AreEqual(2, testCard.attack);
	}

}
