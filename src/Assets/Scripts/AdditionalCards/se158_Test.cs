/*
 * SharpUnit tests for card 158. TestUse places it among side 0's items and puts cards 161 and 184
 * in the graveyard. It then targets the first card GetTargets offers and casts.
 */
using UnityEngine;
using SharpUnit;

public class se158_Test : SharpUnit.TestCase
{
    private ShadowEraCard testCard;
    private static int CARD_NUMBER = 158;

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
        GameModel.AddItem(testCard);

        ShadowEraCard c0 = new ShadowEraCard(161, 0);
        ShadowEraCard c1 = new ShadowEraCard(184, 0);
        GameModel.AddGraveyard(c0);
        GameModel.AddGraveyard(c1);

        Assert.AreEqual(0, GameModel.HandCount());
        Assert.AreEqual(2, GameModel.GraveyardCount());

        System.Collections.Generic.List<ShadowEraCard> targets = testCard.GetTargets();

        if (targets.Count > 0)
        {
            testCard.SetTarget(targets[0]); //just pick the first target, doesn't matter which
        }

        testCard.OnCast();

        // The graveyard stays at 2 while the hand goes from 0 to 1. So one card is expected to
        // reach the hand without the graveyard count shrinking.
        Assert.AreEqual(2, GameModel.GraveyardCount());
        Assert.AreEqual(1, GameModel.HandCount());
    }
}
