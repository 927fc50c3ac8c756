/*
 * Attaches card 67 from side 1 to testCard, uses the ability on it, and checks which hand it ends
 * up in.
 */
using UnityEngine;
using SharpUnit;

public class AttachmentRecallCard_Test : TestCase {
    ShadowEraCard testCard;

    public AttachmentRecallCard_Test() {}

    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(3, CardSet.Prophecies, 0);
    }

    public override void TearDown() {}

    [Test]
    public void TestAbility() {
        GameModel.AddAlly(testCard);
        ShadowEraCard target = new ShadowEraCard(67, 1);
        target.SetTarget(testCard);
        // Casting with testCard as target attaches the card, as the count of 1 confirms.
        target.OnCast();
        Assert.AreEqual(1, testCard.attachedCards.Count);
        testCard.SetTarget(target);
        testCard.OnUseAbility();
        Assert.AreEqual(0, testCard.attachedCards.Count);
        // With originalOwner left alone, the returned card is expected in the enemy hand.
        Assert.True(GameModel.EnemyHandContains(target));
    }

    [Test]
    public void TestWithStolenCard() {
        GameModel.AddAlly(testCard);
        ShadowEraCard target = new ShadowEraCard(67, 1);
        // With originalOwner set to 0, the card is expected in HandContains instead, so the return
        // follows originalOwner rather than the side it was played from.
        target.originalOwner = 0;
        target.SetTarget(testCard);
        target.OnCast();
        Assert.AreEqual(1, testCard.attachedCards.Count);
        testCard.SetTarget(target);
        testCard.OnUseAbility();
        Assert.AreEqual(0, testCard.attachedCards.Count);
        Assert.True(GameModel.HandContains(target));
    }
}
