/*
 * Checks card 184 held by side 0. Two casts drain mana from 5 to 1; then each hero attack on a
 * side-1 ally must restore 2, giving 3 and then 5.
 */
using UnityEngine;
using SharpUnit;

public class se184_Test : TestCase {

	private ShadowEraCard testCard;
	private static int CARD_NUMBER = 184;
	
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
	public void TestSpeacialCase() {
		ShadowEraCard myHero = new ShadowEraCard(1, 0);
		GameModel.SetHero(myHero);
		ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemyHero);
		GameModel.AddAlly(new ShadowEraCard(21, 1));
		GameModel.AddAlly(new ShadowEraCard(21, 1));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		// Five resources give 5 mana, and each cast of card 21 spends 2, as the asserts of 3 and
		// then 1 show.
		GameModel.Cast(new ShadowEraCard(21, 0));
		Assert.AreEqual(3, GameModel.availableMana);
		GameModel.Cast(new ShadowEraCard(21, 0));
		Assert.AreEqual(1, GameModel.availableMana);
		// The item arrives only after the casts, so the mana drop comes from them alone.
		GameModel.AddItem(testCard);

		GameModel.Attack(myHero, GameModel.GetEnemyAlly(0));
		Assert.AreEqual(3, GameModel.availableMana);
		GameModel.Attack(myHero, GameModel.GetEnemyAlly(1));
		Assert.AreEqual(5, GameModel.availableMana);
	}

}
