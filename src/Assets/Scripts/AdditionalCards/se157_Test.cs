/*
 * SharpUnit tests for card 157 on a board where each side has a hero 1 and a four-card deck. Both
 * tests cast the card from side 0's hand and read hand sizes afterwards. From empty hands each
 * side ends with 3, and from five cards each side ends with 7.
 */
using UnityEngine;
using SharpUnit;

public class se157_Test : SharpUnit.TestCase
{
    private ShadowEraCard testCard;
    private ShadowEraCard hero;
    private ShadowEraCard enemyHero;

    private static int CARD_NUMBER = 157;

    public override void SetUp()
    {
        GameModel.model = new GameModel();

        testCard = new ShadowEraCard(CARD_NUMBER, 0);

        hero = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero);
        enemyHero = new ShadowEraCard(1, 1);
        GameModel.SetHero(enemyHero);

        ShadowEraCard d00 = new ShadowEraCard(21, 0);
        ShadowEraCard d01 = new ShadowEraCard(21, 0);
        ShadowEraCard d02 = new ShadowEraCard(22, 0);
        ShadowEraCard d03 = new ShadowEraCard(22, 0);
        // AddDeck fills the current side, so the side is set before each group of four, and
        // DeckCount checks the deck just filled.
        GameModel.SetCurSide(0);
        GameModel.AddDeck(d00);
        GameModel.AddDeck(d01);
        GameModel.AddDeck(d02);
        GameModel.AddDeck(d03);
        Assert.AreEqual(4, GameModel.DeckCount());

        ShadowEraCard d10 = new ShadowEraCard(21, 1);
        ShadowEraCard d11 = new ShadowEraCard(21, 1);
        ShadowEraCard d12 = new ShadowEraCard(22, 1);
        ShadowEraCard d13 = new ShadowEraCard(22, 1);
        GameModel.SetCurSide(1);
        GameModel.AddDeck(d10);
        GameModel.AddDeck(d11);
        GameModel.AddDeck(d12);
        GameModel.AddDeck(d13);
        Assert.AreEqual(4, GameModel.DeckCount());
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
    public void TestLessOrEqualMaximum()
    {
        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        // The cast card leaves the hand, so 3 on each side means three draws per side from the
        // four-card decks.
        GameModel.Cast(testCard);

        Assert.AreEqual(3, GameModel.HandCount());
        Assert.AreEqual(3, GameModel.EnemyHandCount());
    }

    [SharpUnit.Test]
    public void TestMoreMaximum()
    {
        ShadowEraCard d00 = new ShadowEraCard(21, 0);
        ShadowEraCard d01 = new ShadowEraCard(21, 0);
        ShadowEraCard d02 = new ShadowEraCard(21, 0);
        ShadowEraCard d03 = new ShadowEraCard(21, 0);
        ShadowEraCard d04 = new ShadowEraCard(21, 0);
        GameModel.SetCurSide(0);
        GameModel.AddHand(d00);
        GameModel.AddHand(d01);
        GameModel.AddHand(d02);
        GameModel.AddHand(d03);
        GameModel.AddHand(d04);

        ShadowEraCard d10 = new ShadowEraCard(21, 1);
        ShadowEraCard d11 = new ShadowEraCard(21, 1);
        ShadowEraCard d12 = new ShadowEraCard(21, 1);
        ShadowEraCard d13 = new ShadowEraCard(21, 1);
        ShadowEraCard d14 = new ShadowEraCard(21, 1);
        GameModel.SetCurSide(1);
        GameModel.AddHand(d10);
        GameModel.AddHand(d11);
        GameModel.AddHand(d12);
        GameModel.AddHand(d13);
        GameModel.AddHand(d14);

        // Side 0 holds 6 cards after adding the cast card and 5 once it is cast. Three draws would
        // make 8, yet 7 is asserted for each side, so the test expects hands to stop at 7.
        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        Assert.AreEqual(7, GameModel.HandCount());
        Assert.AreEqual(7, GameModel.EnemyHandCount());
    }
}
