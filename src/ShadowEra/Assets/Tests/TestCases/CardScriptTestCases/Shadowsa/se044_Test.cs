/*
 * Only checks that a card built with number 44 reports that card number; none of its behaviour is
 * tested.
 */
using SharpUnit;

public class se044_Test : TestCase
{
    private static int CARD_NUMBER = 44;

    private ShadowEraCard testCard;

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


}
