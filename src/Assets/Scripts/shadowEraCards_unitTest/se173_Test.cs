/*
 * Tests an item attached to a friendly ally: an enemy attack of 3 drops the ally from 4 to 1
 * health, and then the item's ability, aimed at that ally, raises it to 2.
 */
using SharpUnit;

public class se173_Test : TestCase
{
    private ShadowEraCard testCard;
    private ShadowEraCard allyCard;
    private ShadowEraCard enemyCard;
    #region Setup/Shutdown 
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(CARD_NUMBER, 0);
        allyCard = new ShadowEraCard(21, 0);
        // cardType is set to Ally on both cards so that ally-only checks in the card logic accept
        // them.
        allyCard.cardType = CardTypeEnum.Ally;
        allyCard.AttachCard(testCard);
        enemyCard = new ShadowEraCard(21, 1);
        enemyCard.cardType = CardTypeEnum.Ally;
        GameModel.AddItem(testCard);
        GameModel.AddAlly(allyCard);
        GameModel.AddAlly(enemyCard);
    }
    public override void TearDown()
    {
    } // Called for each test
    #endregion

    private static int CARD_NUMBER = 173;

    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void TestUseAbility()
    {
        Assert.AreEqual(4, allyCard.curHealth);
        Assert.AreEqual(3, enemyCard.attack);
        GameModel.Attack(enemyCard, allyCard);
        Assert.AreEqual(1, allyCard.curHealth);
        // The target is set first because the ability acts on the chosen target.
        testCard.SetTarget(allyCard);
        testCard.OnUseAbility();
        Assert.AreEqual(2, allyCard.curHealth);
    }
}
