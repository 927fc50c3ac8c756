/*
 * SharpUnit test for Prophecies card 73 owned by side 0. Casting it must attach it to hero1. After
 * card 198 is cast and hero1 is cast, hero1 must hold 7 shadow energy. When hero1 attacks hero2,
 * one card must leave the enemy hand and one card must reach side 0's hand.
 */
using System;

using SharpUnit;

public class ex073_Test : TestCase
{
    private ShadowEraCard testCard;

    public ex073_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(73, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestDrawCard()
    {
        GameModel.AddDeck(new ShadowEraCard(21, 0));

        ShadowEraCard hero1 = new ShadowEraCard(10, 0);
        GameModel.SetHero(hero1);
        // Energy 10 leaves room for the later casts, which the test expects to end at 7.
        hero1.shadowEnergy = 10;

        ShadowEraCard hero2 = new ShadowEraCard(1, 1);
        GameModel.SetHero(hero2);            

        // The enemy hand gets a single card so the attack can be checked as moving it from 1 to 0.
        GameModel.AddHand(new ShadowEraCard(21, 1));
        GameModel.AddDeck(new ShadowEraCard(21, 0));

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        Assert.AreEqual(1, hero1.attachedCards.Count);

        ShadowEraCard brightSight = new ShadowEraCard(198, 0);
        GameModel.AddHand(brightSight);
        GameModel.Cast(brightSight);
        GameModel.Cast(hero1);
        Assert.AreEqual(7, hero1.shadowEnergy);

        Assert.AreEqual(1, GameModel.EnemyHandCount());
        // Side 0's hand is empty before the attack, so the later count of 1 is the draw.
        Assert.AreEqual(0, GameModel.HandCount());
        GameModel.Attack(hero1, hero2);
        Assert.AreEqual(0, GameModel.EnemyHandCount());
        Assert.AreEqual(1, GameModel.HandCount());
    }
}
