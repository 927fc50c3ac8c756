/*
 * SharpUnit test for Prophecies card 77 owned by side 0. After testCard is cast and given 10
 * health, side 1 holds three cards. After EndTurn side 1 casts card 5 holding 10 shadow energy.
 * The test then expects side 1's hand to drop by one and GraveyardCount to report 1.
 */
using SharpUnit;

public class ex077_Test : TestCase
{
    private ShadowEraCard testCard;

    public ex077_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(77, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestDiscardCard()
    {
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        // Health is raised to 10 before the other side acts.
        testCard.curHealth = 10;

        GameModel.AddHand(new ShadowEraCard(21, 1));
        GameModel.AddHand(new ShadowEraCard(21, 1));
        GameModel.AddHand(new ShadowEraCard(21, 1));
        int handCount = GameModel.HandCount(1);

        ShadowEraCard promise = new ShadowEraCard(5, 1);
        promise.shadowEnergy = 10;

        GameModel.EndTurn();
        GameModel.Cast(promise);

        // HandCount(1) reads side 1's hand directly, whichever side is current.
        Assert.AreEqual(handCount - 1, GameModel.HandCount(1));
        Assert.AreEqual(1, GameModel.GraveyardCount());
    }
}
