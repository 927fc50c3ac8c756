/*
 * Verifies that card 128 on side 0 lets its owner view the enemy's top card once in play, and that
 * using it moves the enemy's top deck card to the graveyard.
 */
using SharpUnit;
using UnityEngine;
using System.Linq;

public class TopCardViewerCard_Test : TestCase
{
	private ShadowEraCard testCard;

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(128, CardSet.Prophecies, 0);
	}

	public override void TearDown()
	{
	}
	[Test]
	public void TestAbility()
	{
        ShadowEraCard heroPlayer = new ShadowEraCard(1, 0);
        GameModel.SetHero(heroPlayer);
        ShadowEraCard heroEnemy = new ShadowEraCard(1, 1);
        GameModel.SetHero(heroEnemy);
        
		GameModel.AddDeck(new ShadowEraCard(21, 1));
        ShadowEraCard allyA = new ShadowEraCard(21, 1);
        GameModel.AddDeck(allyA);
        ShadowEraCard allyB = new ShadowEraCard(21, 1);//will be topmost card
        GameModel.AddDeck(allyB);
        // This side 0 card must stay put, because the ability only reads the deck of side 1 -
        // ownerSide.
        GameModel.AddDeck(new ShadowEraCard(21, 0));

        Assert.False(GameModel.CanViewEnemyTopCard());
        GameModel.AddHand(testCard); //give user the card so it can be cast;
        GameModel.Cast(testCard);
        
        Assert.True(GameModel.CanViewEnemyTopCard());
        // The card is already in play, so casting it again uses its ability. The ability takes
        // index DeckCount - 1 of the side 1 deck, here 3 - 1 = 2, which is allyB.
        GameModel.Cast(testCard);
        Assert.AreEqual(2,GameModel.EnemyDeckCount()); // -1 Deck
        Assert.True(GameModel.GraveyardContains(allyB));// +1 Graveyard=allyB
    }
}
