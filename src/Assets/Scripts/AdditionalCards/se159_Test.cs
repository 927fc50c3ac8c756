/*
 * SharpUnit tests for card 159. TestUse targets a side 0 card 161 item with two cards in the deck.
 * It expects two draws and, after a0.Update(3), the item in the graveyard. TestTargets expects no
 * target while only a card 151 is among the items, and one target once a card 161 joins.
 */
using UnityEngine;
using SharpUnit;

public class se159_Test : SharpUnit.TestCase
{
    private ShadowEraCard testCard;
    private static int CARD_NUMBER = 159;

    public override void SetUp()
    {
        GameModel.model = new GameModel();

        testCard = new ShadowEraCard(CARD_NUMBER, 0);
    }

    public override void TearDown()
    {
    }

    [SharpUnit.Test] 
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [SharpUnit.Test] 
    public void TestUse()
    {
        ShadowEraCard d0 = new ShadowEraCard(21, 0);
        ShadowEraCard d1 = new ShadowEraCard(21, 0);
        GameModel.AddDeck(d0);
        GameModel.AddDeck(d1);

        ShadowEraCard a0 = new ShadowEraCard(161, 0);
        GameModel.AddItem(a0);

        Assert.AreEqual(1, GameModel.ItemsCount());

        Assert.AreEqual(true, testCard.CanCast());

        testCard.SetTarget(a0);
        testCard.OnCast();

        Assert.AreEqual(2, GameModel.HandCount());
        // Update(3) runs the item forward first; the graveyard assert is expected to hold only
        // after that.
        a0.Update(3);
        Assert.True(GameModel.GraveyardContains(a0));
    }

    [SharpUnit.Test]
    public void TestTargets()
    {
        ShadowEraCard a0 = new ShadowEraCard(151, 0);
        GameModel.AddItem(a0);

        Assert.AreEqual(0, testCard.GetTargets().Count);

        ShadowEraCard a1 = new ShadowEraCard(161, 0);
        GameModel.AddItem(a1);

        Assert.AreEqual(1, testCard.GetTargets().Count);
    }
}
