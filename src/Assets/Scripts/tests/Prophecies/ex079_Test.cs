/*
 * SharpUnit test for Prophecies card 79 owned by side 0. After it is cast and time passes, the
 * side 0 hero must be exhausted, both side-1 allies must have disabledCountdown 1, and the hand
 * must hold one more card than before testCard was added.
 */
using SharpUnit;

public class ex079_Test : TestCase
{
    private ShadowEraCard testCard;

    public ex079_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(79, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestAbility()
    {
        ShadowEraCard iceOrb = new ShadowEraCard(1, 0);
        GameModel.SetHero(iceOrb);

        GameModel.AddDeck(new ShadowEraCard(21, 0));
        // Read before testCard joins the hand: it goes 0, then 1 when added, 0 when cast and 1
        // after the draw, i.e. handCount + 1.
        int handCount = GameModel.HandCount();

        ShadowEraCard beast1 = new ShadowEraCard(21, 1);
        ShadowEraCard beast2 = new ShadowEraCard(21, 1);
        GameModel.AddAlly(beast1);
        GameModel.AddAlly(beast2);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        GameModel.Update(10f);

        Assert.True(iceOrb.isExhausted);
        Assert.AreEqual(1, beast1.disabledCountdown);
        Assert.AreEqual(1, beast2.disabledCountdown);
        Assert.AreEqual(handCount + 1, GameModel.HandCount());
    }
}
