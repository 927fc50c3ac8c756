using System.Linq;
using SharpUnit;

/// <summary>
/// Tests an armor card in side 0's items against attacks on the hero by the side-1 ally created in
/// SetUp, checking hero health, whether the attacker survives, and an item's durability.
/// </summary>
public class se171_Test : TestCase
{
    private ShadowEraCard testCard;
    private ShadowEraCard heroCard;
    private ShadowEraCard enemyCard0;
    #region Setup/Shutdown 
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(CARD_NUMBER, 0);
        heroCard = new ShadowEraCard(2, 0);
        enemyCard0 = new ShadowEraCard(21, 1);
        GameModel.SetHero(heroCard);
        GameModel.AddItem(testCard);
        GameModel.AddAlly(enemyCard0);
    }
    public override void TearDown()
    {
    } // Called for each test
    #endregion

    private static int CARD_NUMBER = 171;

    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void TestDestroyAlly()
    {
        GameModel.Attack(enemyCard0, heroCard);
        enemyCard0.Update(2.0f);
        // Expected damage is the attack less the armor's defense; for example, an attack of 3
        // against a defense of 1 costs the hero 2 health.
        Assert.AreEqual(heroCard.maxHealth - (enemyCard0.attack - testCard.defense),heroCard.curHealth);
        // The default attacker does not survive this attack, which leaves side 1 with no allies
        // and puts that card in the graveyard.
        Assert.AreEqual(0, GameModel.AlliesCount(1));
        Assert.True(GameModel.GraveyardContains(enemyCard0));
    }

    [Test]
    public void TestNoDamage()
    {
        // Lowering the attack to 1 gives a case in which the attacker still has one ally on side 1
        // afterwards.
        enemyCard0.attack = 1;
        GameModel.Attack(enemyCard0, heroCard);
        enemyCard0.Update(2.0f);
        Assert.AreEqual(heroCard.maxHealth - (enemyCard0.attack - testCard.defense), heroCard.curHealth);
        Assert.AreEqual(1, GameModel.AlliesCount(1));
    }

    [Test]
    public void TestRetaliateIfNotKilledAlly()
    {
        // Card 97 is cast with the attacker as its target and item 191 is added before the attack;
        // the asserts then expect the attacker at 4 health and item 191 at durability 4.
        ShadowEraCard taunter = new ShadowEraCard(97, 1);
        GameModel.Cast(taunter);
        taunter.SetTarget(enemyCard0);
        taunter.OnCast();

        ShadowEraCard waterBringer = new ShadowEraCard(191, 0);
        GameModel.AddItem(waterBringer);

        GameModel.Attack(enemyCard0, heroCard);
        enemyCard0.Update(2.0f);
        Assert.AreEqual(4, enemyCard0.curHealth);
        Assert.AreEqual(1, GameModel.AlliesCount(1));
        Assert.AreEqual(4,waterBringer.durability);
    }
}
