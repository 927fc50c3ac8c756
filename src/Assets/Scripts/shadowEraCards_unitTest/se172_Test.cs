/*
 * Tests an armor item on side 0's hero against a side-1 ally with attack 3: in one case that ally
 * attacks the hero, in another a 1-attack ally attacks the hero, and in a third the hero attacks
 * the ally, with asserts on hero health and on the attacker's attack value.
 */
using SharpUnit;

public class se172_Test : TestCase
{
    private ShadowEraCard testCard;
    private ShadowEraCard heroCard;
    private ShadowEraCard enemyCard;
    #region Setup/Shutdown 
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(CARD_NUMBER, 0);
        enemyCard = new ShadowEraCard(21, 1);
        heroCard = new ShadowEraCard(2, 0);
        GameModel.SetHero(heroCard);
        GameModel.AddItem(testCard);
        GameModel.AddAlly(enemyCard);
    }
    public override void TearDown()
    {
    } // Called for each test
    #endregion

    private static int CARD_NUMBER = 172;

    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
        Assert.True(heroCard.cardType == CardTypeEnum.Hero);
        Assert.True(enemyCard.cardType == CardTypeEnum.Ally);
    }

    [Test]
    public void TestDamageToHero()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
        Assert.True(heroCard.cardType == CardTypeEnum.Hero);
        Assert.True(testCard.cardSubType == CardSubTypeEnum.Armor);
        Assert.AreEqual(3, enemyCard.attack);
        Assert.AreEqual(30, heroCard.curHealth);

        GameModel.Attack(enemyCard, heroCard);
        // Expected health subtracts the armor's durability from the attack, and the next assert
        // expects the attacker's attack to have dropped from 3 to 2.
        Assert.AreEqual(heroCard.maxHealth - (enemyCard.attack - testCard.durability), heroCard.curHealth);
        Assert.AreEqual(2, enemyCard.attack);
    }

    [Test]
    public void TestWithNoDamage()
    {
        ShadowEraCard ghost = new ShadowEraCard(47, 1); // Ghost has 1 attack and 1 defense.
        GameModel.AddAlly(ghost);
        
        Assert.AreEqual(1, ghost.attack);
        GameModel.Attack(ghost, heroCard);
        // A 1-attack attacker leaves the hero at full health.
        Assert.AreEqual(heroCard.maxHealth, heroCard.curHealth);
        //The ghost's attack still keep 1 because the minimal damage is one
        Assert.AreEqual(1, ghost.attack);
    }

    [Test]
    public void TestDamageWhenDefend()
    {
        //Placing a Berserker at my side(pse)
        ShadowEraCard Berserker = new ShadowEraCard(186, 0);
        // Card 186 is added to side 0's items before the hero attacks; the enemy ally is now the
        // defender and is still expected to end with attack 2.
        GameModel.AddItem(Berserker);
        Assert.AreEqual(3, enemyCard.attack);
        GameModel.Attack(heroCard, enemyCard);
        Assert.AreEqual(2, enemyCard.attack);
    }


}
