/*
 * Tests card 40 of the Prophecies set, whose behaviour matches LoneWolfCard. Enemy allies 47 and
 * 44 are placed first to show that enemy allies do not cancel the +2/+2.
 */
using UnityEngine;
using SharpUnit;

public class ex040_Test : SharpUnit.TestCase {
	private ShadowEraCard testCard;

	public ex040_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(40, CardSet.Prophecies, 0);
	}
	
	public override void TearDown() {
	}

	[SharpUnit.Test]
	public void TestUse() {
		ShadowEraCard ally0 = new ShadowEraCard(47, 1);
		ShadowEraCard ally1 = new ShadowEraCard(44, 1);
		GameModel.AddAlly(ally0);
		GameModel.AddAlly(ally1);
		GameModel.AddAlly(testCard);

		GameModel.SetCurSide(0);
		Assert.AreEqual(1, GameModel.AlliesCount());
		// Alone, the card's base 3/4 plus 2 gives 5/6.
		Assert.AreEqual(5, testCard.attack);
		Assert.AreEqual(6, testCard.curHealth);

		ShadowEraCard testCard2 = new ShadowEraCard(40, CardSet.Prophecies, 0);
		GameModel.AddAlly(testCard2);
		Assert.AreEqual(2, GameModel.AlliesCount());
		// With a second copy present neither card is alone, so both show their base 3/4.
		Assert.AreEqual(3, testCard.attack);
		Assert.AreEqual(4, testCard.curHealth);
		Assert.AreEqual(3, testCard2.attack);
		Assert.AreEqual(4, testCard2.curHealth);

		// Cancel his +2/+2
		GameModel.EndTurn();
		// Card 71 is resolved directly through OnCast against the second copy. The test then
		// expects that copy in side 0's graveyard, card 71 in the enemy graveyard, and the first
		// copy back at 5/6.
		ShadowEraCard cancelAbility = new ShadowEraCard(71, 1);		// ps164 - Cancel Ability
		cancelAbility.SetTarget(testCard2);
		cancelAbility.OnCast();
		
		testCard2.Update(5);

		GameModel.EndTurn();
		Assert.AreEqual(1, GameModel.AlliesCount());
		Assert.AreEqual(1, GameModel.GraveyardCount());
		Assert.True(GameModel.GraveyardContains(testCard2));
		Assert.AreEqual(1, GameModel.EnemyGraveyardCount());
		Assert.AreEqual(cancelAbility.cardNumber, GameModel.GetEnemyGraveyard(0).cardNumber);
		Assert.AreEqual(5, testCard.attack);
		Assert.AreEqual(6, testCard.curHealth);
	}
}
