/*
 * SharpUnit tests for card 156. TestUse attaches a card 154 to a side 0 card 21 ally and casts
 * card 156 aimed at that attachment. It then runs GameModel.Update(2f) and expects the ally to
 * carry no attachments and card 156 to be in the graveyard.
 */
using UnityEngine;
using SharpUnit;

public class se156_Test : SharpUnit.TestCase
{
    private ShadowEraCard testCard;
    private static int CARD_NUMBER = 156;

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
        ShadowEraCard h0 = new ShadowEraCard(21, 0);
        GameModel.AddAlly(h0);

        ShadowEraCard t0 = new ShadowEraCard(154, 0);
        h0.AttachCard(t0);
        Assert.AreEqual(1, h0.AttachedCardsCount());

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        testCard.SetTarget(t0);
        testCard.OnCast();

        GameModel.Update(2f);

        Assert.AreEqual(0, h0.AttachedCardsCount());
        Assert.True(GameModel.GraveyardContains(testCard));
    }
}
