/*
 * Tests that destroying an armor item with durability 1 raises weapon 188 on the same hero from 2
 * to 3 durability, in three cases: an ordinary destruction, a changed original owner, and a
 * destruction after the turn has passed.
 */
using SharpUnit;

public class se174_Test : TestCase
{
    private ShadowEraCard testCard;
    private ShadowEraCard weaponCard;
    private ShadowEraCard heroCard;
    private ShadowEraCard enemyCard;
    #region Setup/Shutdown 
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(CARD_NUMBER, 0);
        // Durability is set to 1 so each test starts from the value its first asserts check.
        testCard.durability = 1;


        weaponCard = new ShadowEraCard(188, 0);
        heroCard = new ShadowEraCard(2, 0);
        enemyCard = new ShadowEraCard(21, 1);
        GameModel.AddAlly(enemyCard);
        GameModel.SetHero(heroCard);
        GameModel.AddItem(weaponCard);
        GameModel.AddItem(testCard);
        ShadowEraCard enemyHeroCard = new ShadowEraCard(1, 1);
        GameModel.SetHero(enemyHeroCard);
    }
    public override void TearDown()
    {
    } // Called for each test
    #endregion

    private static int CARD_NUMBER = 174;

    [Test]
    public void TestDestroyed()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
        Assert.AreEqual(1, testCard.durability);
        Assert.AreEqual(3, enemyCard.attack);
        Assert.AreEqual(2, weaponCard.durability);

        testCard.Damage(99);
        GameModel.Update(5f);
        Assert.AreEqual(3, weaponCard.durability);
    }

    [Test]
    public void TestStolenDestroyed()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
        Assert.AreEqual(1, testCard.durability);
        Assert.AreEqual(3, enemyCard.attack);
        Assert.AreEqual(2, weaponCard.durability);

        // Setting originalOwner to side 1 must not stop the weapon bonus, because the expected
        // durability is still 3.
        testCard.originalOwner = 1;
        testCard.Damage(99);
        GameModel.Update(5f);
        Assert.AreEqual(3, weaponCard.durability);
    }

    [Test]
    public void TestDestroyedOnEnemysTurn()
    {
        Assert.AreEqual(2, weaponCard.durability);
        // EndTurn moves play away from side 0 first, so the bonus must also apply when the item is
        // destroyed on the opponent's turn.
        GameModel.EndTurn();
        testCard.Damage(99);
        GameModel.Update(5f);
        Assert.AreEqual(3, weaponCard.durability);
    }
}
