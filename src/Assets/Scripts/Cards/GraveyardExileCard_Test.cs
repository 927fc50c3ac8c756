/*
 * Tests steadfast, removal of a graveyard ally through the ability, and the block on returning an
 * enemy graveyard ally to hand.
 */
using UnityEngine;
using SharpUnit;

public class GraveyardExileCard_Test : TestCase {
    ShadowEraCard testCard;

    public GraveyardExileCard_Test() {}

    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(7, CardSet.Prophecies, 0);
    }

    public override void TearDown() {}

    [Test]
    public void TestHasSteadfast() {
        GameModel.AddAlly(testCard);
        Assert.True(GameModel.CheckHasSteadfast(testCard));
        // The repeated query is expected to give the same answer again.
        Assert.True(GameModel.CheckHasSteadfast(testCard));
    }

    [Test]
    public void TestAbility() {
        GameModel.AddAlly(testCard);
        // testCard is un-exhausted before the ability is used.
        testCard.SetExhausted(false);
        ShadowEraCard target = new ShadowEraCard(21, 1);
        GameModel.AddGraveyard(target);
        // The side-1 ally added to the graveyard must be offered as a target before it is removed.
        Assert.True(testCard.GetAbilityTargets().Contains(target));
        GameModel.Cast(testCard);
        testCard.SetTarget(target);
        testCard.OnUseAbility();
        Assert.False(GameModel.GraveyardContains(target));
    }

    [Test]
    public void TestWithUndyingBond() {
        ShadowEraCard item = new ShadowEraCard(44, CardSet.Prophecies, 1);
        GameModel.AddHand(item);
        ShadowEraCard card = new ShadowEraCard(21, 1);
        GameModel.AddGraveyard(card);
        ShadowEraCard card2 = new ShadowEraCard(21, 1);
        GameModel.AddGraveyard(card2);
        GameModel.AddAlly(testCard);
        // After EndTurn, side 1 casts item while testCard is in play.
        GameModel.EndTurn();
        GameModel.Cast(item);
        // item is expected to reach play, yet card is expected to stay in the graveyard and not
        // reach the hand. This matches CheckCanReturnToHand refusing an ally of the other side
        // that is in a graveyard.
        Assert.True(GameModel.ItemsContains(item));
        Assert.False(GameModel.HandContains(card));
        Assert.True(GameModel.GraveyardContains(card));
    }
}
