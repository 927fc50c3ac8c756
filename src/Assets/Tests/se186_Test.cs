/*
 * Checks card 186 held as an item: when side 1's card 26 attacks side 0's hero, the hero must end
 * at 28 and the attacker must lose the weapon's attack plus 1.
 */
using UnityEngine;
using SharpUnit;

public class se186_Test : TestCase {

	private ShadowEraCard testCard;
	private static int CARD_NUMBER = 186;
	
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
	public void TestOnCast() {
		ShadowEraCard myHero = new ShadowEraCard(1, 0);
		GameModel.SetHero(myHero);
		ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemyHero);
		ShadowEraCard enemyCard = new ShadowEraCard(26, 1);
		GameModel.AddAlly(enemyCard);
		GameModel.SetCurSide(1);
		GameModel.AddItem(testCard);

		// With side 1 current, its card 26 attacks side 0's hero.
		GameModel.Attack(enemyCard, myHero);
		Assert.AreEqual(28, myHero.curHealth);
		Assert.AreEqual(enemyCard.maxHealth-testCard.attack-1, enemyCard.curHealth);
	}

}
