/*
 * Tests card number 144. TestCast gives the caster three card-26 resources and the enemy one
 * card-63 item, then targets that item with SetTarget and calls OnCast. After Update(3f) on the
 * item and on the first resource, it expects the enemy to have no items and the caster to have two
 * resources.
 */
using UnityEngine;
using SharpUnit;

public class se144_Test : TestCase {
    private static int CARD_NUMBER = 144;

    private ShadowEraCard testCard;

    public se144_Test() {}

    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(CARD_NUMBER, 0);
    }

    public override void TearDown() {
    }

    [Test]
    public void TestSetup() {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void TestCast() {
        ShadowEraCard resource = new ShadowEraCard(26, 0);
        ShadowEraCard resource2 = new ShadowEraCard(26, 0);
        ShadowEraCard resource3 = new ShadowEraCard(26, 0);
        GameModel.AddResource(resource);
        GameModel.AddResource(resource2);
        GameModel.AddResource(resource3);
        Assert.AreEqual(3, GameModel.ResourcesCount());

        ShadowEraCard otherItem = new ShadowEraCard(63, 1);
        GameModel.AddItem(otherItem);
        // This confirms side 0 is the current side, so the side-1 item counts as an enemy item.
        Assert.AreEqual(0, GameModel.CurSide());
        Assert.AreEqual(1, GameModel.EnemyItemsCount());

        testCard.SetTarget(otherItem);
        testCard.OnCast();
        // Both damaged cards are advanced with Update(3f) before the counts are read.
        otherItem.Update(3f);
        GameModel.GetResource(0).Update(3f);

        Assert.AreEqual(0, GameModel.EnemyItemsCount());
        Assert.AreEqual(2, GameModel.ResourcesCount());
    }
}
