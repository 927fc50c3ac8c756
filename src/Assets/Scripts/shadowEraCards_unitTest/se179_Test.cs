/*
 * Tests an item on side 0's hero whose defense climbs from 1 by one for each pair of EndTurn calls
 * until it reaches 5, after which one more end of turn removes both enemy allies and sends the
 * item to the graveyard.
 */
using SharpUnit;

public class se179_Test : TestCase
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

    private static int CARD_NUMBER = 179;

    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void TestUse()
    {
        ShadowEraCard hero1 = new ShadowEraCard(1, 0);
        ShadowEraCard hero2 = new ShadowEraCard(1, 1);
        ShadowEraCard enemyCard = new ShadowEraCard(21, 1);
        ShadowEraCard enemyCard1 = new ShadowEraCard(22, 1);

        GameModel.SetHero(hero1);
        GameModel.AddItem(testCard);

        GameModel.SetHero(hero2);
        GameModel.AddAlly(enemyCard);
        GameModel.AddAlly(enemyCard1);
        Assert.AreEqual(2, GameModel.EnemyAlliesCount());
        Assert.AreEqual(false, GameModel.GraveyardContains(testCard));
        Assert.AreEqual(1, testCard.defense);

        // Each pair of EndTurn calls returns play to side 0 and adds exactly 1 defense, so four
        // pairs take it from 1 to 5.
        GameModel.EndTurn();
        GameModel.EndTurn();
        Assert.AreEqual(2, testCard.defense);
        GameModel.EndTurn();
        GameModel.EndTurn();
        Assert.AreEqual(3, testCard.defense);
        GameModel.EndTurn();
        GameModel.EndTurn();
        Assert.AreEqual(4, testCard.defense);
        GameModel.EndTurn();
        GameModel.EndTurn();
        Assert.AreEqual(5, testCard.defense);

        // A single EndTurn with defense at 5 is enough for both enemy allies and the item itself
        // to be gone when the counts are checked.
        GameModel.EndTurn();
        GameModel.Update(2.0f);
        Assert.AreEqual(0, GameModel.EnemyAlliesCount());
        Assert.AreEqual(true, GameModel.GraveyardContains(testCard));
    }
}
