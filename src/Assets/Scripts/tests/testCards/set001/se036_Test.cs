/*
 * Tests card 36's damage reduction. After an enemy ally attacks it, its health is expected to be
 * its max health minus the attacker's attack plus 2.
 */
using SharpUnit;

public class se036_Test : TestCase
{
    ShadowEraCard testCard;
    private static int CARD_NUMBER = 36;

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
    public void TestReceiveDamage()
    {
        GameModel.AddAlly(testCard);
        ShadowEraCard enemy = new ShadowEraCard(21, 1);
        GameModel.AddAlly(enemy);

        // The attack is made by the enemy ally against the tested card, so the reduction applies
        // to the card being hit.
        GameModel.Attack(enemy, testCard);

        Assert.AreEqual(testCard.maxHealth - enemy.attack + 2, testCard.curHealth);
    }
}
