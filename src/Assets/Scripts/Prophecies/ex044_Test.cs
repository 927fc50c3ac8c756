/*
 * Tests card 44 of the Prophecies set, whose behaviour matches GraveyardRecallCard. Of three
 * graveyard cards, the two newest should come back to hand. Of two allies in play, only one should
 * gain 1 attack.
 */
using UnityEngine;
using SharpUnit;

public class ex044_Test : SharpUnit.TestCase {
	private ShadowEraCard testCard;

	public ex044_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(44, CardSet.Prophecies, 0);
		GameModel.SetHero(new ShadowEraCard(1, 0));
		GameModel.SetHero(new ShadowEraCard(1, 1));
	}
	
	public override void TearDown() {
	}

	[SharpUnit.Test]
	public void TestRemoveTopTwoAllies() {
		ShadowEraCard card0 = new ShadowEraCard(21, 0);
		ShadowEraCard card1 = new ShadowEraCard(22, 0);
		ShadowEraCard card2 = new ShadowEraCard(23, 0);
		GameModel.AddGraveyard(card0);		// oldest to youngest.
		GameModel.AddGraveyard(card1);
		GameModel.AddGraveyard(card2);

		// Add two allies to the battlefield to check the attack bonus.
		ShadowEraCard ally1 = new ShadowEraCard(41, 0);
		GameModel.AddAlly(ally1);
		int ally1Attack = ally1.attack;
		ShadowEraCard ally0 = new ShadowEraCard(21, 0);
		GameModel.AddAlly(ally0);
		int ally0Attack = ally0.attack;

		GameModel.AddHand(testCard);
		// The cast scans from the newest graveyard end, so card2 and then card1 return while card0
		// stays.
		GameModel.Cast(testCard);

		Assert.AreEqual(1, GameModel.GraveyardCount());
		Assert.AreEqual(2, GameModel.HandCount());
		Assert.True(GameModel.HandContains(card2));
		Assert.True(GameModel.HandContains(card1));
		Assert.True(GameModel.GraveyardContains(card0));

		// Only the ally built from card 41 gains the +1. The card-21 ally keeps its attack
		// unchanged.
		Assert.AreEqual(ally1Attack + 1, ally1.attack);
		Assert.AreEqual(ally0Attack, ally0.attack);
	}
}
