/*
 * Tests the Eladwen Frostmire hero, card 6, on a fresh GameModel. The damage test uses the ability
 * twice. The first use brings an enemy ally to 0 health. The second takes exactly 4 health from
 * the enemy hero, after which the test expects the ability to report unusable.
 */
using SharpUnit;

public class EladwenFrostmireCard_Test : TestCase {

    private ShadowEraCard testCard;

    private static int CARD_NUMBER = 6;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(6, 0);
        GameModel.SetHero(testCard);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void TargetEnemyIsDamage()
    {
        ShadowEraCard shadowEraCard = new ShadowEraCard(2, 1);
        GameModel.SetHero(shadowEraCard);
        ShadowEraCard shadowEraCard2 = new ShadowEraCard(21, 1);
        GameModel.AddAlly(shadowEraCard2);
        ShadowEraCard shadowEraCard3 = new ShadowEraCard(22, 1);
        GameModel.AddAlly(shadowEraCard3);
        // Energy is set to twice the cost, 8, matching the two uses that follow.
        testCard.shadowEnergy = testCard.AbilityCost() * 2;
        Assert.AreEqual(true, testCard.CanUseAbility());
        testCard.SetTarget(shadowEraCard2);
        testCard.OnUseAbility();
        Assert.AreEqual(0, shadowEraCard2.curHealth);
        // Both exhaustion flags are reset so the ability can be used a second time within the same
        // test.
        testCard.SetExhausted(false);
        testCard.SetAbilityExhausted(false);
        Assert.AreEqual(true, testCard.CanUseAbility());
        testCard.ClearTargets();
        int curHealth = shadowEraCard.curHealth;
        testCard.SetTarget(shadowEraCard);
        testCard.OnUseAbility();
        Assert.AreEqual(curHealth - 4, shadowEraCard.curHealth);
        Assert.AreEqual(false, testCard.CanUseAbility());
    }
}
