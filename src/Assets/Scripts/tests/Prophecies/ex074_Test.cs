/*
 * SharpUnit test for Prophecies card 74 owned by side 0. Once cast, it must be attached to hero1.
 * It must lower the summoning cost of card 71 in hand by exactly 1 while leaving card 21 at its
 * plain cast cost.
 */
using System;

using SharpUnit;

public class ex074_Test : TestCase
{
    private ShadowEraCard testCard;

    public ex074_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(74, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestAbility()
    {
        ShadowEraCard hero1 = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero1);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        Assert.AreEqual(1, hero1.attachedCards.Count);

        ShadowEraCard promise = new ShadowEraCard(21, 0);
        GameModel.AddHand(promise);

        ShadowEraCard vozitianOrders = new ShadowEraCard(71, CardSet.Prophecies, 0);
        GameModel.AddHand(vozitianOrders);

        // Card 21 must keep its own cast cost, while card 71 from Prophecies must cost castCost -
        // 1.
        Assert.AreEqual(promise.castCost, GameModel.GetSummoningCost(promise));
        Assert.AreEqual(vozitianOrders.castCost - 1, GameModel.GetSummoningCost(vozitianOrders));
    }
}
