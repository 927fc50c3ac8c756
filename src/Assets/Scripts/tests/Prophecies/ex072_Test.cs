/*
 * SharpUnit tests for Prophecies card 72 owned by side 0, cast onto a friendly ally. They expect
 * the cast to draw one card, and the target to take no damage when it attacks. They also expect
 * the target to offer no attack targets to the enemy on the next turn, and to lose the attachment
 * after one more EndTurn.
 */
using System;

using SharpUnit;

public class ex072_Test : TestCase
{
    private ShadowEraCard testCard;

    public ex072_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(72, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestDrawCard()
    {
        GameModel.AddDeck(new ShadowEraCard(21, 0));

        ShadowEraCard ally = new ShadowEraCard(21, 0);
        GameModel.AddAlly(ally);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        testCard.SetTarget(ally);
        testCard.OnCast();

        Assert.False(GameModel.HandContains(testCard));
        // testCard has left the hand and the one deck card arrived, so the count is exactly 1.
        Assert.AreEqual(1, GameModel.HandCount());
    }

    [Test]
    public void TestTargetHaveStealthAndAmbush()
    {
        GameModel.AddDeck(new ShadowEraCard(21, 0));

        ShadowEraCard ally = new ShadowEraCard(21, 0);
        GameModel.AddAlly(ally);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        testCard.SetTarget(ally);
        testCard.OnCast();

        ShadowEraCard enemy = new ShadowEraCard(21, 1);
        GameModel.AddAlly(enemy);
        GameModel.Attack(ally, enemy);
        // The attacking ally keeps full health, which is what ambush is expected to give it.
        Assert.AreEqual(ally.maxHealth, ally.curHealth);

        GameModel.EndTurn();
        // On the enemy's turn the enemy ally has no attack targets.
        Assert.AreEqual(0, GameModel.GetAttackTargets(enemy, false).Count);

        GameModel.EndTurn();
        // A second EndTurn reaches the owner's turn start, by which point the attachment is
        // expected to be gone.
        Assert.AreEqual(0, ally.attachedCards.Count);
    }
}
