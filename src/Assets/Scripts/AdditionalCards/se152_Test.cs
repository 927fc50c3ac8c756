/*
 * SharpUnit tests for card 152. Besides the card number, TestCard checks that the side 1 hero can
 * use abilities before the cast. Casting the card from side 0's hand takes one shadow energy from
 * that hero, 10 down to 9. After the next EndTurn the hero is expected to be unable to use
 * abilities.
 */
using UnityEngine;
using SharpUnit;

public class se152_Test : SharpUnit.TestCase
{
    private ShadowEraCard testCard;
    private static int CARD_NUMBER = 152;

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
    public void TestCard()
    {
        ShadowEraCard h0 = new ShadowEraCard(1, 0);
        GameModel.SetHero(h0);
        ShadowEraCard h1 = new ShadowEraCard(5, 1);
        GameModel.SetHero(h1);
        GameModel.AddAlly(new ShadowEraCard(21, 0));

        h1.shadowEnergy = 10;

        GameModel.EndTurn();

        Assert.True(h1.CanUseAbility());

        GameModel.EndTurn();

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        Assert.AreEqual(9, h1.shadowEnergy);

        GameModel.EndTurn();

        Assert.False(h1.CanUseAbility());
    }
}
