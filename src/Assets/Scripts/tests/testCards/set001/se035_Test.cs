/*
 * Tests card 35's summoning effect. Each copy entering play lowers the enemy hero's shadow energy
 * by 1 and raises its own hero's current and maximum health by 1. Over two copies, energy goes
 * from 10 to 9 to 8 and health from 30 to 31 to 32.
 */
using SharpUnit;

public class se035_Test : TestCase
{
    ShadowEraCard testCard;
    private static int CARD_NUMBER = 35;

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
    public void TestOpponentLossShadowEnergy()
    {
        // Heroes 2 and 3 go to sides 0 and 1. Their starting health of 30 and 28 is asserted so
        // the later steps are measured from known values.
        ShadowEraCard hero1 = new ShadowEraCard(2, 0);
        ShadowEraCard hero2 = new ShadowEraCard(3, 1);
        GameModel.SetHero(hero1);
        GameModel.SetHero(hero2);
        // The enemy energy is set to 10 so the decrease has room to show.
        GameModel.GetEnemyHero().SetShadowEnergy(10);
        Assert.AreEqual(10, GameModel.GetEnemyHero().shadowEnergy);
        Assert.AreEqual(28, GameModel.GetEnemyHero().curHealth);
        Assert.AreEqual(28, GameModel.GetEnemyHero().maxHealth);
        Assert.AreEqual(30, GameModel.GetHero().curHealth);
        Assert.AreEqual(30, GameModel.GetHero().maxHealth);
        GameModel.AddAlly(testCard);
        Assert.AreEqual(9, GameModel.GetEnemyHero().shadowEnergy);
        Assert.AreEqual(31, GameModel.GetHero().curHealth);
        Assert.AreEqual(31, GameModel.GetHero().maxHealth);

        // A separate copy triggers its own effect, so the totals step once more.
        ShadowEraCard testCard2 = new ShadowEraCard(35, 0);
        GameModel.AddAlly(testCard2);
        Assert.AreEqual(8, GameModel.GetEnemyHero().shadowEnergy);
        Assert.AreEqual(32, GameModel.GetHero().curHealth);
        Assert.AreEqual(32, GameModel.GetHero().maxHealth);
    }
}
