/*
 * Sets up card 154 from Prophecies as the hero before each test. The single test method has an
 * empty body and asserts nothing.
 */
using SharpUnit;

public class LegendaryAlly_Test : TestCase
{
    private ShadowEraCard testCard;

    public LegendaryAlly_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();

        testCard = new ShadowEraCard(154, CardSet.Prophecies);
        GameModel.SetHero(testCard);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestAbility()
    {

    }
}
