using UnityEngine;
using SharpUnit;

public class ItemBreakerCard_Test : TestCase {
    ShadowEraCard testCard;

    public ItemBreakerCard_Test() {}

    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(4, CardSet.Prophecies, 0);
    }

    public override void TearDown () {}

    [Test]
    public void TestAbility() {
        // Hits an enemy item and expects both the item and testCard in the graveyard after
        // item.Update(2).
        ShadowEraCard item = new ShadowEraCard(63, 1);
        GameModel.AddItem(item);
        GameModel.Cast(testCard);
        testCard.SetTarget(item);
        testCard.OnCast();
        item.Update(2);
        Assert.True(GameModel.GraveyardContains(item));
        Assert.True(GameModel.GraveyardContains(testCard));
    }

    [Test]
    public void TestCancel() {
        PlayerController p = new PlayerController();
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        // Casting from hand enters the target state, and cancelling is expected to return to the
        // action state with testCard among the allies. This matches the no-target branch of
        // OnCast.
        Assert.True(GameModel.CurGameState() == GameState.GameStateType.target);
        p.CancelTargeting();
        testCard.Update(3);
        Assert.True(GameModel.CurGameState() == GameState.GameStateType.action);
        Assert.True(GameModel.AlliesContains(testCard));
    }

}
