/*
 * Checks that putting card 48 into play draws one card. The hand holds three card-26 fillers and
 * the deck holds one more, so the hand count should rise from 3 to 4.
 */
using SharpUnit;

public class se048_Test : TestCase
{
    private static int CARD_NUMBER = 48;

    private ShadowEraCard testCard;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(CARD_NUMBER, 0);

        ShadowEraCard filler = new ShadowEraCard(26, 0);
        ShadowEraCard filler2 = new ShadowEraCard(26, 0);
        ShadowEraCard filler3 = new ShadowEraCard(26, 0);
        
        GameModel.AddHand(filler);
        GameModel.AddHand(filler2);
        GameModel.AddHand(filler3);

        // This single deck card supplies the draw that the test counts.
        ShadowEraCard filler4 = new ShadowEraCard(26, 0);
        GameModel.AddDeck(filler4);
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
    public void TestSummon()
    {
        Assert.AreEqual(3, GameModel.HandCount());
        GameModel.AddAlly(testCard);
        Assert.AreEqual(4, GameModel.HandCount());
    }
}
