/*
 * Tests an item on side 0 that protects its allies: an enemy Holy Water cast on an ally with 10
 * health leaves it at 8, while an enemy ally's combat attack lands in full.
 */
using System.Linq;
using SharpUnit;

public class se176_Test : TestCase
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
    } 
    #endregion

    private static int CARD_NUMBER = 176;

    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void TestWithAbility()
    {
        ShadowEraCard hero1 = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero1);

        GameModel.AddItem(testCard);
        ShadowEraCard allyCard = new ShadowEraCard(21, 0);
        GameModel.AddAlly(allyCard);

        // Health is raised to 10 so the damage taken can be read directly without the ally dying.
        allyCard.curHealth = 10;
        Assert.AreEqual(10, allyCard.curHealth);

        // enemy card that does damage
        ShadowEraCard abilityCard = new ShadowEraCard(71, 1); // Holy Water
        GameModel.AddHand(abilityCard);
        // Ending the turn makes side 1 current before the cast, so the spell comes from the enemy
        // side.
        GameModel.EndTurn();
        GameModel.Cast(abilityCard);
        abilityCard.SetTarget(allyCard);
        abilityCard.OnCast();

        Assert.AreEqual(8, allyCard.curHealth);
    }

    [Test]
    public void TestWithCombat()
    {
        ShadowEraCard hero1 = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero1);

        GameModel.AddItem(testCard);
        ShadowEraCard allyCard = new ShadowEraCard(21, 0);
        GameModel.AddAlly(allyCard);

        allyCard.curHealth = 10;
        Assert.AreEqual(10, allyCard.curHealth);
        GameModel.EndTurn();

        ShadowEraCard enemyCard = new ShadowEraCard(21, 1);
        GameModel.AddAlly(enemyCard);
        GameModel.Attack(enemyCard, allyCard);

        // Expecting 10 minus the full attack means the item gives no reduction to combat damage;
        // with an attack of 3 the ally ends at 7.
        Assert.AreEqual(10 - enemyCard.attack, allyCard.curHealth);
    }
}
