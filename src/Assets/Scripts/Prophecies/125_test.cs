using SharpUnit;
using UnityEngine;
using System.Linq;

public class DrawOnUseArtifact_Test : TestCase
{
	private ShadowEraCard testCard;

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(125, CardSet.Prophecies, 0);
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
        GameModel.AddHand(testCard); //give user the card so it can be cast;
		GameModel.Cast(testCard);
        // Decks are filled only after the artifact is in play, and each side gets two cards, so a
        // draw by either side can succeed.
        GameModel.AddDeck(new ShadowEraCard(21,0)); //deck = 2
        GameModel.AddDeck(new ShadowEraCard(21,0));
        GameModel.AddResource(new ShadowEraCard(21, 0));
        GameModel.AddResource(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 1));
        GameModel.AddDeck(new ShadowEraCard(21, 1));
        GameModel.GetActionReadyCards();
        // Shadow energy has not been set yet, so the ability cost of 1 cannot be met.
        Assert.AreEqual(0, GameModel.gameData.highlightedCards.Count); //cauz we don't have enough shadow energy
        heroPlayer.shadowEnergy = 10;//will become 9
        heroEnemy.shadowEnergy = 10;//will remain 10
        GameModel.GetActionReadyCards();
        Assert.AreEqual(1, GameModel.gameData.highlightedCards.Count);
        Assert.True(GameModel.gameData.highlightedCards.Contains(testCard));

        GameModel.Cast(testCard);

        Assert.AreEqual(9, heroPlayer.shadowEnergy); //we paid up the ability(remain 9)
        Assert.AreEqual(1, GameModel.HandCount()); //we drew a card
        // The artifact is usable by anyone, so the enemy side must also be able to use it once the
        // turn passes.
        GameModel.EndTurn(); //move on to another turn(enemy)
        GameModel.GetActionReadyCards();
        Assert.AreEqual(1, GameModel.gameData.highlightedCards.Count); //WE SHOULD BE ABLE TO USE THE CARD
        Assert.True(GameModel.gameData.highlightedCards.Contains(testCard));
    }
	[Test]
	public void TestUseOnEnemysTurn()
	{
        ShadowEraCard heroPlayer = new ShadowEraCard(1, 0);
        GameModel.SetHero(heroPlayer);
        heroPlayer.shadowEnergy = 10;
        ShadowEraCard heroEnemy = new ShadowEraCard(1, 1);
        GameModel.SetHero(heroEnemy);
        heroEnemy.shadowEnergy = 10;
        GameModel.AddHand(testCard); //give user the card so it can be cast;
        GameModel.Cast(testCard);
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 1));
        GameModel.AddDeck(new ShadowEraCard(21, 1));
        // Switching the current side makes the enemy the user, so the enemy hero pays the cost and
        // side 1 draws.
        GameModel.SetCurSide(1);
        GameModel.Cast(testCard);
        Assert.AreEqual(9, heroEnemy.shadowEnergy);
        Assert.AreEqual(10, heroPlayer.shadowEnergy); //means that it was not triggered
        // HandCount follows the current side, so this counts the card the enemy drew.
        Assert.AreEqual(1, GameModel.HandCount());
    }
}
