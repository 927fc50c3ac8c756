/*
 * Tests card 114. A hero attacks once and is then unable to attack again, two turns pass, and the
 * card is cast. After the cast the same hero can strike twice in one turn and is exhausted only
 * after the second attack.
 */
using UnityEngine;
using SharpUnit;

public class se114_Test : TestCase {

	ShadowEraCard testCard;
	
	private static int CARD_NUMBER = 114;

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
	public void HeroAttackTwice() {
		ShadowEraCard hero1 = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero1);

		ShadowEraCard hero2 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero2);

		ShadowEraCard blaze = new ShadowEraCard(184, 0);
		GameModel.AddItem(blaze);

		GameModel.Attack(hero1, hero2);
		// Each hero attack takes 1 health here: 29 now, then 28 and 27 after the cast.
		Assert.AreEqual(29, hero2.curHealth);

		Assert.False(hero1.CanAttack());

		// Both sides get a deck card before the two EndTurn calls hand the turn back to side 0.
		GameModel.AddDeck(new ShadowEraCard(1, 0));
		GameModel.AddDeck(new ShadowEraCard(1, 1));
		GameModel.EndTurn();
		GameModel.EndTurn();

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		GameModel.Attack(hero1, hero2);
		Assert.AreEqual(28, hero2.curHealth);
		Assert.False(hero1.isExhausted);

		GameModel.Attack(hero1, hero2);
		Assert.AreEqual(27, hero2.curHealth);
		Assert.True(hero1.isExhausted);
	}
}
