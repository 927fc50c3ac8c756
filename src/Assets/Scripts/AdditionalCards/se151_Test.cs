/*
 * SharpUnit tests for card 151. Each test starts from a fresh GameModel where both sides have one
 * card 77 among the items, allies 26 and 21, and a hero 1. The tests check that a copy in play on
 * either side blocks casting another. They check that casting stops every ally from attacking,
 * including allies added later, until two EndTurn calls have passed. They also check that the
 * effect ends once the card reaches the graveyard.
 */
using UnityEngine;
using SharpUnit;

public class se151_Test : SharpUnit.TestCase
{
    private ShadowEraCard testCard;
    private static int CARD_NUMBER = 151;

    public override void SetUp()
    {
        // Replacing the static model gives every test an empty board, so cards from an earlier
        // test do not carry over.
        GameModel.model = new GameModel();

        testCard = new ShadowEraCard(CARD_NUMBER, 0);

        // The second constructor argument picks the side. Both sides get the same cards so that
        // each check can be made for both.
        ShadowEraCard card1 = new ShadowEraCard(77, 0);
        ShadowEraCard card2 = new ShadowEraCard(77, 1);
        GameModel.AddItem(card1);
        GameModel.AddItem(card2);

        ShadowEraCard a1 = new ShadowEraCard(26, 0);
        ShadowEraCard a2 = new ShadowEraCard(21, 0);
        GameModel.AddAlly(a1);
        GameModel.AddAlly(a2);
        ShadowEraCard a3 = new ShadowEraCard(26, 1);
        ShadowEraCard a4 = new ShadowEraCard(21, 1);
        GameModel.AddAlly(a3);
        GameModel.AddAlly(a4);

        ShadowEraCard h0 = new ShadowEraCard(1, 0);
        GameModel.SetHero(h0);
        ShadowEraCard h1 = new ShadowEraCard(1, 1);
        GameModel.SetHero(h1);
    }

    public override void TearDown()
    {
    }

    [SharpUnit.Test] 
    public void TestCanCast()
    {
        Assert.True(testCard.CanCast());
        ShadowEraCard c1 = new ShadowEraCard(CARD_NUMBER, 0);
        c1.OnCast(); // can't cast 2 on the same side
        Assert.False(testCard.CanCast());

        c1.DestroyCard(); // destroy the card
        Assert.True(testCard.CanCast());

        // A copy cast on side 1 is expected to block too, so the check spans both sides, not only
        // the caster's.
        ShadowEraCard c2 = new ShadowEraCard(CARD_NUMBER, 1);
        c2.OnCast();
        Assert.False(testCard.CanCast());
    }

    [SharpUnit.Test] 
    public void TestCast()
    {        
        Assert.True(GameModel.GetAlly(0).CanAttack());
        Assert.True(GameModel.GetAlly(1).CanAttack());
        Assert.True(GameModel.GetEnemyAlly(0).CanAttack());
        Assert.True(GameModel.GetEnemyAlly(1).CanAttack());

        testCard.OnCast();

        Assert.False(GameModel.GetAlly(0).CanAttack());
        Assert.False(GameModel.GetAlly(1).CanAttack());
        Assert.False(GameModel.GetEnemyAlly(0).CanAttack());
        Assert.False(GameModel.GetEnemyAlly(1).CanAttack());

        // These allies enter after the cast, which covers cards arriving while the effect is
        // already active.
        ShadowEraCard c0 = new ShadowEraCard(26, 0);
        GameModel.AddAlly(c0);
        ShadowEraCard c1 = new ShadowEraCard(26, 1);
        GameModel.AddAlly(c1);

        Assert.False(c0.CanAttack()); //since card is created after CanAttack is set, can't actually attack till next turn
        Assert.False(c1.CanAttack()); //since card is created after CanAttack is set, can't actually attack till next turn

        // The side is reset to 0 before each EndTurn. After this first one, no ally, old or new,
        // may attack yet.
        GameModel.SetCurSide(0);
        GameModel.EndTurn();

        Assert.False(GameModel.GetAlly(0).CanAttack());
        Assert.False(GameModel.GetAlly(1).CanAttack());
        Assert.False(GameModel.GetAlly(2).CanAttack());
        Assert.False(GameModel.GetEnemyAlly(0).CanAttack());
        Assert.False(GameModel.GetEnemyAlly(1).CanAttack());
        Assert.False(GameModel.GetEnemyAlly(2).CanAttack());

        // After the second EndTurn every ally, including the two added late, is expected to attack
        // again.
        GameModel.SetCurSide(0);
        GameModel.EndTurn();

        Assert.True(GameModel.GetAlly(0).CanAttack());
        Assert.True(GameModel.GetAlly(1).CanAttack());
        Assert.True(GameModel.GetAlly(2).CanAttack());
        Assert.True(GameModel.GetEnemyAlly(0).CanAttack());
        Assert.True(GameModel.GetEnemyAlly(1).CanAttack());
        Assert.True(GameModel.GetEnemyAlly(2).CanAttack());
    }

    [SharpUnit.Test] 
    public void TestDestroyed()
    {
        Assert.True(GameModel.GetAlly(0).CanAttack());
        Assert.True(GameModel.GetAlly(1).CanAttack());
        Assert.True(GameModel.GetEnemyAlly(0).CanAttack());
        Assert.True(GameModel.GetEnemyAlly(1).CanAttack());

        testCard.OnCast();

        Assert.False(GameModel.GetAlly(0).CanAttack());
        Assert.False(GameModel.GetAlly(1).CanAttack());
        Assert.False(GameModel.GetEnemyAlly(0).CanAttack());
        Assert.False(GameModel.GetEnemyAlly(1).CanAttack());

        // Moving the card to the graveyard alone, with no EndTurn, is expected to lift the attack
        // ban at once.
        GameModel.AddGraveyard(testCard);

        Assert.True(GameModel.GetAlly(0).CanAttack());
        Assert.True(GameModel.GetAlly(1).CanAttack());
        Assert.True(GameModel.GetEnemyAlly(0).CanAttack());
        Assert.True(GameModel.GetEnemyAlly(1).CanAttack());
    }
}
