/*
 * Tests card 33's ability. Used on an item with 3 durability, it raises the durability to 4 while
 * exactly one item stays in play.
 */
using SharpUnit;

public class se033_Test : TestCase
{
    ShadowEraCard testCard;
    private static int CARD_NUMBER = 33;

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
    public void TestGainDurability()
    {
        ShadowEraCard ally = new ShadowEraCard(41, 0);
        ShadowEraCard item = new ShadowEraCard(182, 0);
        GameModel.AddAlly(ally);
        GameModel.AddItem(item);

        Assert.AreEqual(3, item.durability);
        Assert.AreEqual(1, GameModel.ItemsCount());

        // The ability is triggered directly through SetTarget and OnUseAbility, so CanUseAbility
        // and cost are not consulted here.
        testCard.SetTarget(item);
        testCard.OnUseAbility();

        Assert.AreEqual(1, GameModel.ItemsCount());
        Assert.AreEqual(4, item.durability);
    }
}
