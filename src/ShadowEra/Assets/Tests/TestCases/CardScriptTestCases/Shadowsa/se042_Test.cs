/*
 * Checks that card 42's ability raises its attack for a while. A hit from the card takes the enemy
 * hero from 30 to 28 before the ability and takes 4 more after it. OnTurnStart then puts the
 * attack back to 2.
 */
using SharpUnit;

public class se042_Test : TestCase
{
    private static int CARD_NUMBER = 42;

    private ShadowEraCard testCard;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(CARD_NUMBER, 0);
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
    public void TestUseAbilityCase()
    {
        ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
        GameModel.SetHero(enemyHero);
        Assert.AreEqual(30, enemyHero.curHealth);
        enemyHero.Damage(testCard.attack);
        Assert.AreEqual(28, enemyHero.curHealth);

        Assert.AreEqual(28, enemyHero.curHealth);
        testCard.OnUseAbility();
        enemyHero.Damage(testCard.attack);
        Assert.AreEqual(24, enemyHero.curHealth);
        testCard.OnTurnStart();
        Assert.AreEqual(2, testCard.attack);
    }
}
