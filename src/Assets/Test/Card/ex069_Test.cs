/*
 * Checks card 69 of the Prophecies set as a side 0 ally. While it is at full health, side 0's hand
 * grows at turn changes. It cannot attack while alB can, and once damaged by alA it shows 2 attack
 * and the hand stops growing.
 */
using UnityEngine;
using SharpUnit;

public class ex069_Test : TestCase {
	private ShadowEraCard testCard;
	
	public ex069_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(69, CardSet.Prophecies, 0);
	}
	public override void TearDown() {
	}

	[Test]
	public void TestUse() {
		ShadowEraCard dA = new ShadowEraCard(22, 0);
		ShadowEraCard dB = new ShadowEraCard(23, 0);
		ShadowEraCard dC = new ShadowEraCard(26, 0);
		GameModel.AddDeck(dA);
		GameModel.AddDeck(dB);
		GameModel.AddDeck(dC);
		ShadowEraCard alA = new ShadowEraCard(44, 1);
		GameModel.AddAlly(alA);
		ShadowEraCard alB = new ShadowEraCard(26, 0);
		GameModel.AddAlly(alB);
		GameModel.AddAlly(testCard);
		// Clearing exhaustion keeps the CanAttack asserts from depending on summoning sickness.
		alB.isExhausted = false;
		testCard.isExhausted = false;
		int prevHp = testCard.curHealth;
		
		GameModel.EndTurn();
		Assert.AreEqual(prevHp, testCard.curHealth);
		Assert.AreEqual(1, GameModel.HandCount(0));
		GameModel.EndTurn();
		Assert.AreEqual(2, GameModel.HandCount(0));
		Assert.False(testCard.CanAttack());
		Assert.True(alB.CanAttack());
		
		GameModel.Attack(alA, testCard);
		testCard.Update(5);
		Assert.AreEqual(prevHp - 1, testCard.curHealth);
		Assert.AreEqual(2, testCard.attack);
		// After alA's attack, the card has lost 1 health and shows 2 attack, and alA has lost 2.
		Assert.AreEqual(alA.maxHealth - 2, alA.curHealth);
		
		GameModel.EndTurn();
		// The damaged card no longer draws, so the hand stays at 2.
		Assert.AreEqual(2, GameModel.HandCount(0));
	}
}
