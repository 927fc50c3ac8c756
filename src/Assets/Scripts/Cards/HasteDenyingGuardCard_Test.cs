/*
 * Checks that testCard blocks haste for the other side and blocks low-health allies from attacking
 * it.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class HasteDenyingGuardCard_Test : TestCase {
    ShadowEraCard testCard;

    public HasteDenyingGuardCard_Test() {}

    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(5, CardSet.Prophecies, 0);
    }

    public override void TearDown() {}

    [Test]
    public void TestNoHaste() {
        GameModel.AddAlly(testCard);
        // After EndTurn, a card added by side 1 is expected to arrive exhausted and unable to
        // attack.
        GameModel.EndTurn();
        ShadowEraCard card = new ShadowEraCard(25, 1);
        GameModel.AddAlly(card);
        Assert.False(card.CanAttack());
        Assert.True(card.isExhausted);
    }

    [Test]
    public void TestCantAttack() {
        GameModel.AddAlly(testCard);
        ShadowEraCard card1 = new ShadowEraCard(21, 1);
        card1.curHealth = 1;
        GameModel.AddAlly(card1);
        ShadowEraCard card2 = new ShadowEraCard(21, 1);
        card2.curHealth = 5;
        GameModel.AddAlly(card2);
        GameModel.EndTurn();
        List<ShadowEraCard> list = GameModel.GetAttackTargets(card1, false);
        // card1 at 1 health is expected to have no targets, while card2 at 5 health is expected to
        // have exactly one.
        Assert.AreEqual(0, list.Count);
        list = GameModel.GetAttackTargets(card2, false);
        Assert.AreEqual(1, list.Count);
    }
}
