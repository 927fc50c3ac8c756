/*
 * Tests an item on side 0's hero: destroying an enemy ally takes the hero from 5 to 6 shadow
 * energy and costs it 2 health, while destroying its own ally leaves both values unchanged.
 */
using SharpUnit;

public class se178_Test : TestCase
{
    private ShadowEraCard testCard;
    #region Setup/Shutdown 
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(CARD_NUMBER, 0);
    }
    public override void TearDown()
    {
    } // Called for each test
    #endregion

    private static int CARD_NUMBER = 178;

    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void TestEnemyAllyKilled()
    {
        ShadowEraCard hero1 = new ShadowEraCard(1, 0);
        hero1.SetShadowEnergy(5);
        GameModel.SetHero(hero1);
        GameModel.AddItem(testCard);

        ShadowEraCard enemyCard = new ShadowEraCard(21, 1);
        ShadowEraCard enemy2Card = new ShadowEraCard(22, 1);
        GameModel.AddAlly(enemyCard);
        GameModel.AddAlly(enemy2Card);

        enemyCard.Damage(99);
        enemyCard.Update(2.0f);
        // One destroyed enemy ally adds exactly 1 energy, so 5 becomes 6, and takes exactly 2
        // health.
        Assert.AreEqual(6, hero1.shadowEnergy);
        Assert.AreEqual(hero1.maxHealth - 2, hero1.curHealth);
    }

    [Test]
    public void TestYourAllyKilled()
    {
        ShadowEraCard hero1 = new ShadowEraCard(1, 0);
        hero1.SetShadowEnergy(5);
        GameModel.SetHero(hero1);
        GameModel.AddItem(testCard);

        ShadowEraCard allyCard = new ShadowEraCard(21, 0);
        GameModel.AddAlly(allyCard);

        allyCard.Damage(99);
        // Destroying a side-0 ally leaves both values at their starting levels.
        Assert.AreEqual(5, hero1.shadowEnergy);
        Assert.AreEqual(hero1.maxHealth, hero1.curHealth);
    }
}
