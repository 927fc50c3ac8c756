/*
 * SharpUnit test for Prophecies card 76 owned by side 0. Side 1 holds six cards and testCard is
 * cast. After time passes and one EndTurn, side 1's hand must be one card smaller and
 * GraveyardCount must report 1.
 */
using SharpUnit;

public class ex076_Test : TestCase
{
    private ShadowEraCard testCard;

    public ex076_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(76, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestOpponentDiscard()
    {
        GameModel.AddHand(new ShadowEraCard(21, 1));
        GameModel.AddHand(new ShadowEraCard(21, 1));
        GameModel.AddHand(new ShadowEraCard(21, 1));
        GameModel.AddHand(new ShadowEraCard(21, 1));
        GameModel.AddHand(new ShadowEraCard(21, 1));
        GameModel.AddHand(new ShadowEraCard(21, 1));
        // Six cards, well above four, put side 1's hand in range for the discard.
        int handCount = GameModel.HandCount(1);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        // The first Update lets the cast settle before EndTurn; the second lets the end-of-turn
        // effect resolve.
        GameModel.Update(5f);
        GameModel.EndTurn();
        GameModel.Update(5f);

        Assert.AreEqual(handCount - 1, GameModel.HandCount(1));
        Assert.AreEqual(1, GameModel.GraveyardCount());
    }
}
