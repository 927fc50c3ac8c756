/*
 * Tests the Boris Skullcrusher hero, card 1 built with side 0, against enemy allies built with 1
 * as the second constructor argument. One test checks that the ally costing 1 is a target and the
 * one costing 10 is not. The other checks that using the ability and advancing the target removes
 * it from the enemy allies.
 */
using System.Collections.Generic;
using SharpUnit;

public class BorisSkullcrusherCard_Test : TestCase {
    private ShadowEraCard testCard;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(1, 0);
        GameModel.SetHero(testCard);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestValidTargets()
    {
        ShadowEraCard shadowEraCard = new ShadowEraCard(1, 1);
        GameModel.SetHero(shadowEraCard);
        ShadowEraCard shadowEraCard2 = new ShadowEraCard(21, 1);
        shadowEraCard2.castCost = 1;
        GameModel.AddAlly(shadowEraCard2);
        ShadowEraCard item = new ShadowEraCard(21, 1)
        {
            castCost = 10
        };
        GameModel.AddAlly(item);
        List<ShadowEraCard> abilityTargets = testCard.GetAbilityTargets();
        Assert.AreEqual(1, abilityTargets.Count);
        // The ally costing 10 fails the castCost <= 4 filter, so it is left out.
        Assert.True(abilityTargets[0] == shadowEraCard2);
    }

    [Test]
    public void TestTargetIsDestroyed()
    {
        ShadowEraCard shadowEraCard = new ShadowEraCard(21, 1);
        GameModel.AddAlly(shadowEraCard);
        testCard.SetTarget(shadowEraCard);
        testCard.OnUseAbility();
        // Advancing the target by 2 seconds lets the damage take effect before the enemy ally
        // count is checked.
        shadowEraCard.Update(2f);
        Assert.AreEqual(0, GameModel.EnemyAlliesCount());
    }
}
