/*
 * Tests a card's cast effect with resources on both sides and one card in the deck: after OnCast,
 * side 1 has no resources left, side 0 keeps one of its two, and the deck card moves to the hand.
 */
using SharpUnit;

public class se170_Test : TestCase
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

    private static int CARD_NUMBER = 170;

    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void TestOnCast()
    {
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddResource(new ShadowEraCard(21, 0));
        GameModel.AddResource(new ShadowEraCard(21, 0));
        // OnCast runs with side 1 current, and side 0 is set back before the asserts so that the
        // Enemy counts refer to side 1.
        GameModel.SetCurSide(1);
        GameModel.AddResource(new ShadowEraCard(21, 1));
        testCard.OnCast();
        GameModel.SetCurSide(0);
        Assert.AreEqual(0,GameModel.EnemyResourcesCount());
        Assert.AreEqual(1, GameModel.ResourcesCount());
        Assert.AreEqual(1, GameModel.HandCount());
        Assert.AreEqual(0, GameModel.DeckCount());
    }
}
