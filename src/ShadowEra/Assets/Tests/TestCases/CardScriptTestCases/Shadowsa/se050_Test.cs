/*
 * Checks card 50's ability, which needs an enemy ally to aim at and stops that ally from defending
 * until a turn ends. SetUp sets both heroes and gives side 0 one resource so the ability's cost
 * can be met.
 */
using SharpUnit;

public class se050_Test : TestCase
{
    private static int CARD_NUMBER = 50;

    private ShadowEraCard testCard;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(CARD_NUMBER, 0);

        ShadowEraCard hero = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero);

        ShadowEraCard hero2 = new ShadowEraCard(1, 1);
        GameModel.SetHero(hero2);

        ShadowEraCard resource = new ShadowEraCard(26, 0);
        GameModel.AddResource(resource);
        GameModel.UpdateAvailableMana();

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
    public void TestCanUseAbility()
    {
        // No enemy ally exists yet, so the ability is expected to be unavailable; side 1 then adds
        // one during its turn.
        Assert.False(testCard.CanUseAbility());

        GameModel.EndTurn();
        ShadowEraCard enemyCard = new ShadowEraCard(26, 1);
        GameModel.AddAlly(enemyCard);

        GameModel.EndTurn();
        Assert.True(testCard.CanUseAbility());
    }

    [Test]
    public void TestUseAbility()
    {
        ShadowEraCard enemyCard = new ShadowEraCard(26, 1);
        GameModel.AddAlly(enemyCard);

        Assert.True(enemyCard.CanDefend());

		testCard.SetTarget(enemyCard);
        testCard.OnUseAbility();
        enemyCard.Update(1.0f);
        Assert.False(enemyCard.CanDefend());

        // Ending the turn is expected to let the target defend again.
        GameModel.EndTurn();
        Assert.True(enemyCard.CanDefend());
    }
}
