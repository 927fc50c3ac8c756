/*
 * Casting testCard from hand is expected to leave it unexhausted, through the BenefitFromHaste
 * call in OnSummoned.
 */
using UnityEngine;
using SharpUnit;

public class HandRecyclerCard_Test : TestCase {
    ShadowEraCard testCard;

    public HandRecyclerCard_Test() {}

    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(9, CardSet.Prophecies, 0);
    }

    public override void TearDown() {}

    [Test]
    public void TestAbility() {
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        Assert.False(testCard.isExhausted);
    }
}
