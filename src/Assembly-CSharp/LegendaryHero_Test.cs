/*
 * Sets up card 153 from Prophecies as the hero before each test. The single test method has an
 * empty body and asserts nothing.
 */
using SharpUnit;

public class LegendaryHero_Test : TestCase
{
    private ShadowEraCard testCard;

    public LegendaryHero_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();

        testCard = new ShadowEraCard(153, CardSet.Prophecies);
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
