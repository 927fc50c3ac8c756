/*
 * SharpUnit tests for card 155. TestCast fills both decks with five cards and compares deck and
 * hand counts across four EndTurn calls. Before the cast each turn moves one card from deck to
 * hand. After the cast each side loses two deck cards and gains two hand cards on its next turn.
 */
using UnityEngine;
using SharpUnit;

public class se155_Test : SharpUnit.TestCase
{
    private ShadowEraCard testCard;
    private static int CARD_NUMBER = 155;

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
    public void TestCast()
    {
        ShadowEraCard d00 = new ShadowEraCard(26, 0);
        ShadowEraCard d01 = new ShadowEraCard(26, 0);
        ShadowEraCard d02 = new ShadowEraCard(26, 0);
        ShadowEraCard d03 = new ShadowEraCard(26, 0);
        ShadowEraCard d04 = new ShadowEraCard(26, 0);
        GameModel.AddDeck(d00);
        GameModel.AddDeck(d01);
        GameModel.AddDeck(d02);
        GameModel.AddDeck(d03);
        GameModel.AddDeck(d04);
        ShadowEraCard d10 = new ShadowEraCard(26, 1);
        ShadowEraCard d11 = new ShadowEraCard(26, 1);
        ShadowEraCard d12 = new ShadowEraCard(26, 1);
        ShadowEraCard d13 = new ShadowEraCard(26, 1);
        ShadowEraCard d14 = new ShadowEraCard(26, 1);
        // The side is switched before these five are added. The asserts that follow show 5 cards
        // in each deck, so AddDeck fills the current side.
        GameModel.SetCurSide(1);
        GameModel.AddDeck(d10);
        GameModel.AddDeck(d11);
        GameModel.AddDeck(d12);
        GameModel.AddDeck(d13);
        GameModel.AddDeck(d14);
        Assert.AreEqual(5, GameModel.DeckCount());
        Assert.AreEqual(5, GameModel.EnemyDeckCount());
        Assert.AreEqual(0, GameModel.HandCount());
        Assert.AreEqual(0, GameModel.EnemyHandCount());

        ShadowEraCard h0 = new ShadowEraCard(1, 0);
        GameModel.SetHero(h0);
        ShadowEraCard h1 = new ShadowEraCard(1, 1);
        GameModel.SetHero(h1);

        // turnCounter and side are set before the first EndTurn; the counts after it show a single
        // one-card draw.
        GameModel.turnCounter = 1;
        GameModel.SetCurSide(1);
        GameModel.EndTurn();

        //NEW TURN for player 1
        Assert.AreEqual(4, GameModel.DeckCount());
        Assert.AreEqual(5, GameModel.EnemyDeckCount());
        Assert.AreEqual(1, GameModel.HandCount());
        Assert.AreEqual(0, GameModel.EnemyHandCount());

        GameModel.EndTurn();

        //NEW TURN for player 0
        Assert.AreEqual(4, GameModel.DeckCount());
        Assert.AreEqual(4, GameModel.EnemyDeckCount());
        Assert.AreEqual(1, GameModel.HandCount());
        Assert.AreEqual(1, GameModel.EnemyHandCount());

        // Cast directly, with no hand or cost step. Each side's next turn then shows deck 4 to 2
        // and hand 1 to 3.
        testCard.OnCast();

        GameModel.EndTurn();

        //NEW TURN for player 1
        Assert.AreEqual(2, GameModel.DeckCount());
        Assert.AreEqual(4, GameModel.EnemyDeckCount());
        Assert.AreEqual(3, GameModel.HandCount());
        Assert.AreEqual(1, GameModel.EnemyHandCount());

        GameModel.EndTurn();

        //NEW TURN for player 0
        Assert.AreEqual(2, GameModel.DeckCount());
        Assert.AreEqual(2, GameModel.EnemyDeckCount());
        Assert.AreEqual(3, GameModel.HandCount());
        Assert.AreEqual(3, GameModel.EnemyHandCount());
    }
}
