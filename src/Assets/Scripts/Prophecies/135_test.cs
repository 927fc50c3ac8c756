/*
 * Verifies that card 135 gives stealth and ambush only to the ally stored as its target, and that
 * both end once a turn starts, since OnTurnStart clears that stored ally.
 */
using SharpUnit;
using UnityEngine;
using System.Linq;

public class StealthAmbushArmor_Test : TestCase
{
	private ShadowEraCard testCard;

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(135, CardSet.Prophecies, 0);
	}

	public override void TearDown()
	{
	}
	[Test]
	public void TestUseAbility()
	{
        GameModel.SetHero(new ShadowEraCard(9, 0)); //dummy hero card1
        GameModel.SetHero(new ShadowEraCard(1, 1)); //dummy hero card2
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        ShadowEraCard ally = new ShadowEraCard(21, 0); // friendly ally
        GameModel.AddAlly(ally);
        // No ally is stored yet, so the card's check finds no match.
        Assert.False(GameModel.CheckHasStealth(ally));
        GameModel.Cast(testCard);
        testCard.SetTarget(ally);
        testCard.OnUseAbility();
        Assert.True(GameModel.CheckHasAmbush(ally));
        Assert.True(GameModel.CheckHasStealth(ally));
        // OnTurnStart resets the stored ally to null on any turn start, not only the owner's.
        GameModel.EndTurn();
        GameModel.EndTurn();
        Assert.False(GameModel.CheckHasAmbush(ally));
        Assert.False(GameModel.CheckHasStealth(ally));
    }
}
