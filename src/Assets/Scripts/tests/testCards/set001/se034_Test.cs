/*
 * Tests card 34's once-per-target healing. After two turn ends and with ample mana, it heals one
 * of three friendly allies by 2. It then stays unavailable while that ally lives, even after
 * another full round, and becomes usable again once that ally is destroyed.
 */
using SharpUnit;

public class se034_Test : TestCase
{
    ShadowEraCard testCard;
    private static int CARD_NUMBER = 34;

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
    public void TestUseAbilityTwice()
    {
        ShadowEraCard ally1 = new ShadowEraCard(21, 0);
        ShadowEraCard ally2 = new ShadowEraCard(21, 0);
        ShadowEraCard ally3 = new ShadowEraCard(21, 0);

        GameModel.AddAlly(ally1);
        GameModel.AddAlly(ally2);
        GameModel.AddAlly(ally3);
        GameModel.AddAlly(testCard);

        // All three allies are the same card, so one max-health value serves as the baseline for
        // each.
        int defaultHealth = ally1.maxHealth;

        // Two EndTurn calls bring play back to side 0 before the ability is checked.
        GameModel.EndTurn();

        GameModel.EndTurn();

        // Mana is set high so cost never blocks the ability in this test.
        GameModel.availableMana = 100;

        Assert.True(testCard.CanUseAbility());

        Assert.AreEqual(defaultHealth, ally1.curHealth);

        testCard.SetTarget(ally1);

        testCard.OnUseAbility();

        Assert.AreEqual(defaultHealth + 2, ally1.curHealth);

        Assert.False(testCard.CanUseAbility());

        // The other two allies must be unchanged, showing only the chosen target was healed.
        Assert.AreEqual(defaultHealth, ally2.curHealth);

        Assert.AreEqual(defaultHealth, ally3.curHealth);

        GameModel.EndTurn();

        GameModel.EndTurn();

        Assert.False(testCard.CanUseAbility());

        // 99 damage and Update(2f) send ally1 to the graveyard, so it no longer blocks the
        // ability.
        ally1.Damage(99);
        ally1.Update(2f);

        GameModel.EndTurn();
        GameModel.EndTurn();

        Assert.True(testCard.CanUseAbility());
    }
}
