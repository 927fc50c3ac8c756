/*
 * SharpUnit tests for card 153 on a board with a hero and one card 185 item per side. TestEffect
 * casts it from side 0's hand and follows four EndTurn calls. Neither hero may attack through
 * three checks. After the third EndTurn, EnemyItemsCount is expected to be 1 and both heroes can
 * attack again.
 */
using UnityEngine;
using SharpUnit;

public class se153_Test : SharpUnit.TestCase
{
    private ShadowEraCard testCard;
    private static int CARD_NUMBER = 153;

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
    public void TestEffect()
    {
        ShadowEraCard h0 = new ShadowEraCard(1, 0);
        GameModel.SetHero(h0);
        ShadowEraCard h1 = new ShadowEraCard(1, 1);
        GameModel.SetHero(h1);

        ShadowEraCard i0 = new ShadowEraCard(185, 0);
        GameModel.AddItem(i0);
        ShadowEraCard i1 = new ShadowEraCard(185, 1);
        GameModel.AddItem(i1);

        Assert.True(h0.CanAttack());

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        // The count is two on side 0: the card 185 item plus the cast card itself.
        Assert.AreEqual(2, GameModel.ItemsCount());
        Assert.False(h0.CanAttack());

        GameModel.EndTurn();

        Assert.False(h1.CanAttack());

        GameModel.EndTurn();

        Assert.False(h0.CanAttack());

        GameModel.EndTurn();

        Assert.AreEqual(1, GameModel.EnemyItemsCount());
        Assert.True(h1.CanAttack());

        GameModel.EndTurn();

        Assert.True(h0.CanAttack());
    }
}
