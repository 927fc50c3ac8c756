/*
 * Checks what happens when card 41, an ally on side 0, takes lethal damage. SetUp places it on the
 * board and sets both heroes; the side 1 hero is card 19, which starts at 28 health. It also puts
 * four card-21 cards in the deck. One test kills the card with an ally's attack and the other with
 * a side 1 spell, and each expects 2 damage to come back.
 */
using SharpUnit;

public class se041_Test : TestCase
{
    private static int CARD_NUMBER = 41;

    private ShadowEraCard testCard;
    private ShadowEraCard hero;
    private ShadowEraCard enemyHero;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(CARD_NUMBER, 0);
        GameModel.AddAlly(testCard);

        hero = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero);

        enemyHero = new ShadowEraCard(19, 1);
        GameModel.SetHero(enemyHero);

        ShadowEraCard heal = new ShadowEraCard(21, 0);
        ShadowEraCard heal2 = new ShadowEraCard(21, 0);
        ShadowEraCard heal3 = new ShadowEraCard(21, 1);
        ShadowEraCard heal4 = new ShadowEraCard(21, 1);
        GameModel.AddDeck(heal);
        GameModel.AddDeck(heal2);
        GameModel.AddDeck(heal3);
        GameModel.AddDeck(heal4);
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
    public void TestOnKilledByAlly()
    {
        ShadowEraCard jasmineRosecult = new ShadowEraCard(21, 1);
        GameModel.AddAlly(jasmineRosecult);

        Assert.AreEqual(4, jasmineRosecult.curHealth);
        // The card has 2 health, so these 2 points are lethal; after Update the attacker is
        // expected to drop from 4 to 2.
        testCard.Damage(2, 0f, jasmineRosecult);
        GameModel.Update(20f);
        Assert.AreEqual(2, jasmineRosecult.curHealth);
    }

    [Test]
    public void TestOnKilledByFireBall()
    {
        // Ending the turn makes side 1 current, so its spell is cast on side 1's turn.
        GameModel.EndTurn();

        ShadowEraCard spell = new ShadowEraCard(71, 1);

        Assert.AreEqual(28, enemyHero.curHealth);
        Assert.AreEqual(2, testCard.curHealth);

        spell.SetTarget(testCard);
        spell.OnCast();
        Assert.AreEqual(0, testCard.curHealth);
        testCard.Update(2f);
        enemyHero.Update(2f);
        Assert.AreEqual(enemyHero.maxHealth - 2, enemyHero.curHealth);

    }
}
