/*
 * Tests the Nishaven hero, card 5. Two enemy allies and two own allies are placed in play, and the
 * ability is used once. After 6.5 seconds of Update on each ally, three of them must be in the
 * graveyard and card 31 must be left at 2 health.
 */
using SharpUnit;

public class NishavenCard_Test : TestCase {

    private ShadowEraCard testCard;

    private static int CARD_NUMBER = 5;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(5, 0);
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
    public void TargetIsDamaged()
    {
        ShadowEraCard shadowEraCard = new ShadowEraCard(2, 1);
        GameModel.SetHero(shadowEraCard);
        ShadowEraCard shadowEraCard2 = new ShadowEraCard(21, 1);
        GameModel.AddAlly(shadowEraCard2);
        ShadowEraCard shadowEraCard3 = new ShadowEraCard(22, 1);
        GameModel.AddAlly(shadowEraCard3);
        ShadowEraCard shadowEraCard4 = new ShadowEraCard(23, 0);
        GameModel.AddAlly(shadowEraCard4);
        ShadowEraCard shadowEraCard5 = new ShadowEraCard(31, 0);
        GameModel.AddAlly(shadowEraCard5);
        // Energy equals the cost of 5 exactly.
        testCard.shadowEnergy = 5;
        Assert.AreEqual(true, testCard.CanUseAbility());
        testCard.OnUseAbility();
        // Each ally is advanced by the same 6.5 seconds passed to Damage, so the hits resolve
        // before the graveyard checks.
        shadowEraCard2.Update(6.5f);
        shadowEraCard3.Update(6.5f);
        shadowEraCard4.Update(6.5f);
        shadowEraCard5.Update(6.5f);
        Assert.True(GameModel.GraveyardContains(shadowEraCard2));
        Assert.True(GameModel.GraveyardContains(shadowEraCard3));
        Assert.True(GameModel.GraveyardContains(shadowEraCard4));
        Assert.AreEqual(2, shadowEraCard5.curHealth);
    }
}
