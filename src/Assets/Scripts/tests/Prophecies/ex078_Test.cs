/*
 * SharpUnit tests for Prophecies card 78 owned by side 0. With cards 63, 21 and 64 in the
 * graveyard, exactly one target must be offered. Casting it on card 63 must put that card in hand
 * and testCard in the graveyard.
 */
using System;

using SharpUnit;

public class ex078_Test : TestCase
{
    private ShadowEraCard testCard;

    public ex078_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(78, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestGetTarget()
    {
        ShadowEraCard warBanner = new ShadowEraCard(63, 0);
        GameModel.AddGraveyard(warBanner);
        GameModel.AddGraveyard(new ShadowEraCard(21, 0));
        GameModel.AddGraveyard(new ShadowEraCard(64, 0));
        GameModel.AddHand(testCard);

        // Exactly one of the three graveyard cards must qualify as a target.
        Assert.AreEqual(1, testCard.GetTargets().Count);
    }

    [Test]
    public void TestGetItemFromGraveyard()
    {
        ShadowEraCard warBanner = new ShadowEraCard(63, 0);
        GameModel.AddGraveyard(warBanner);
        GameModel.AddHand(testCard);

        GameModel.Cast(testCard);
        testCard.SetTarget(warBanner);
        testCard.OnCast();
        // Update lets the cast card reach the graveyard before the checks.
        GameModel.Update(5f);
        Assert.True(GameModel.HandContains(warBanner));
        Assert.True(GameModel.GraveyardContains(testCard));
    }
}
