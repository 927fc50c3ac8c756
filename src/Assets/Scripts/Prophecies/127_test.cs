using SharpUnit;
using UnityEngine;
using System.Linq;

public class SummoningCostIncreaseCard_Test : TestCase
{
	private ShadowEraCard testCard;

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(127, CardSet.Prophecies, 0);
	}

	public override void TearDown()
	{
	}
	[Test]
	public void TestAbility()
	{
        GameModel.AddHand(testCard); //give user the card so it can be cast;
        GameModel.Cast(testCard);
        Assert.True(GameModel.ItemsContains(testCard));
        ShadowEraCard allyA = new ShadowEraCard(21, 0);
        // The same ally's cost is changed between asserts: 1 is below the threshold and stays 1,
        // while 5 meets it and becomes 6.
        allyA.castCost = 1;
        GameModel.AddHand(allyA);
        Assert.AreEqual(1, GameModel.GetSummoningCost(allyA));
        allyA.castCost = 5;
        Assert.AreEqual(6, GameModel.GetSummoningCost(allyA));
    }
    [Test]
    public void TestScourgeColossus() // card is above 5 cast cost
    {
        ShadowEraCard scourgeColossus = new ShadowEraCard(30, CardSet.Prophecies, 0);
        GameModel.AddHand(scourgeColossus); //give user the card so it can be cast;
        Assert.AreEqual(6, scourgeColossus.castCost); //cauze this is a above 5 cast cost card

        GameModel.AddHand(testCard); //give user the card so it can be cast;
        GameModel.Cast(testCard);

        // Six resources fall one short, because Scourge Colossus costs 6 plus 1 from the item, so
        // 7 are needed.
        GameModel.AddResource(new ShadowEraCard(21, 0));//6
        GameModel.AddResource(new ShadowEraCard(21, 0));
        GameModel.AddResource(new ShadowEraCard(21, 0));
        GameModel.AddResource(new ShadowEraCard(21, 0));
        GameModel.AddResource(new ShadowEraCard(21, 0));
        GameModel.AddResource(new ShadowEraCard(21, 0));
        
        GameModel.GameStateActivate(GameState.GameStateType.action);
        GameModel.GetActionReadyCards();
        Assert.False(GameModel.gameData.highlightedCards.Contains(scourgeColossus));//we shouldn't be allowed to cast cause we don't have enough mana
        
        GameModel.AddResource(new ShadowEraCard(21, 0));//7
        GameModel.GameStateActivate(GameState.GameStateType.action);
        GameModel.GetActionReadyCards();
        Assert.True(GameModel.gameData.highlightedCards.Contains(scourgeColossus));//we should be able to cast
        Assert.AreEqual(7, GameModel.availableMana);
        GameModel.Cast(scourgeColossus);
        // Casting spends all 7: the base cost of 6 plus the item's 1.
        Assert.AreEqual(0, GameModel.availableMana);
    }
}
