/*
 * Tests an item on side 0's hero with two cards in the deck, counting the cards in hand after
 * enemy attacks and after an enemy Holy Water hits the hero.
 */
using SharpUnit;

public class se177_Test : TestCase
{
    private ShadowEraCard testCard;
    private ShadowEraCard hero;
    #region Setup/Shutdown 
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(CARD_NUMBER, 0);
        hero = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero);
        GameModel.AddItem(testCard);
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
    }
    public override void TearDown()
    {
    } // Called for each test
    #endregion

    private static int CARD_NUMBER = 177;

    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void TestWithAttack()
    {
        ShadowEraCard enemyCard = new ShadowEraCard(21, 1);
        ShadowEraCard enemyCard2 = new ShadowEraCard(48, 1);

        GameModel.AddAlly(enemyCard);
        GameModel.AddAlly(enemyCard2);

        Assert.AreEqual(1, GameModel.HandCount());
        GameModel.Attack(enemyCard, hero);
        // An attack by ally 21 leaves the hand unchanged, while the attack by ally 48 adds a card,
        // so only the second attacker leads to a draw.
        Assert.AreEqual(1, GameModel.HandCount());

        GameModel.Attack(enemyCard2, hero);
        Assert.AreEqual(2, GameModel.HandCount());
    }

    [Test]
    public void TestWithAbility()
    {
        GameModel.AddItem(testCard);

        ShadowEraCard player = new ShadowEraCard(1, 0);
        GameModel.SetHero(player);

        // enemy card that does damage
        ShadowEraCard abilityCard = new ShadowEraCard(71, 1); // Holy Water
        GameModel.AddHand(abilityCard);

        // This test expects the hand to be empty before the spell, while TestWithAttack expects 1
        // at its start.
        Assert.AreEqual(0, GameModel.HandCount());
        abilityCard.SetTarget(player);
        abilityCard.OnCast();
        // The spell is expected to cost the hero 4 health and to add one card to the hand.
        Assert.AreEqual(player.maxHealth - 4, player.curHealth);
        Assert.AreEqual(1, GameModel.HandCount()); 
    }
}
