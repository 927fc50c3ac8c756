/*
 * Checks that one use of card 130 discards the top card of each player's deck, leaving one card in
 * each of the two-card decks and putting the discarded cards in the graveyards.
 */
using SharpUnit;
using UnityEngine;
using System.Linq;

public class DoubleMillItem_Test : TestCase
{
	private ShadowEraCard testCard;

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(130, CardSet.Prophecies, 0);
	}

	public override void TearDown()
	{
	}
	[Test]
	public void TestAbility()
	{
		GameModel.AddHand(testCard); //give user the card so it can be cast;
		GameModel.Cast(testCard);
		Assert.AreEqual(1, GameModel.ItemsCount());
		ShadowEraCard allyA = new ShadowEraCard(21, 0);
		// The top of a deck is its last index, so allyB, added after allyA, is the card that gets
		// discarded.
		GameModel.AddDeck(allyA);
		ShadowEraCard allyB = new ShadowEraCard(21, 0);
		GameModel.AddDeck(allyB);
		ShadowEraCard allyEnemyA = new ShadowEraCard(21, 1);
		GameModel.AddDeck(allyEnemyA);
		ShadowEraCard allyEnemyB = new ShadowEraCard(21, 1);
		GameModel.AddDeck(allyEnemyB);
		// The item is already in play, so this Cast uses its ability, whose CanUseAbility always
		// returns true.
		GameModel.Cast(testCard);
		Assert.AreEqual(1, GameModel.DeckCount());
		Assert.AreEqual(1, GameModel.GraveyardCount());
		Assert.True(GameModel.GraveyardContains(allyB));//check if in grave yard
		Assert.AreEqual(1, GameModel.EnemyDeckCount());
		Assert.AreEqual(1, GameModel.EnemyGraveyardCount()); //check if in grave yard enemy
		Assert.True(GameModel.GraveyardContains(allyEnemyB));
	}
}
