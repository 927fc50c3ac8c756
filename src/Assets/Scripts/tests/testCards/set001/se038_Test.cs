/*
 * Tests card 38's draw on death. When an enemy ally kills it in combat, its owner draws two cards.
 * With three cards in the deck the hand becomes 2 and the deck 1; with one card, 1 and 0; with an
 * empty deck, the hero goes from 30 to 28 health. Removing it with card 132 instead leaves the
 * deck untouched.
 */
using SharpUnit;

public class se038_Test : TestCase
{
    ShadowEraCard testCard;
    private static int CARD_NUMBER = 38;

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
    public void TestOnKillWithAlotCardInDeck()
    {
        ShadowEraCard hero = new ShadowEraCard(2, 0);
		ShadowEraCard deckCard1 = new ShadowEraCard(21, 0);
		ShadowEraCard deckCard2 = new ShadowEraCard(22, 0);
		ShadowEraCard deckCard3 = new ShadowEraCard(23, 0);
		ShadowEraCard enemyRobot = new ShadowEraCard(29, 1);
        
        GameModel.AddDeck(deckCard1);
        GameModel.AddDeck(deckCard2);
        GameModel.AddDeck(deckCard3);
        GameModel.SetHero(hero);
        GameModel.AddAlly(enemyRobot);
        GameModel.AddAlly(testCard);

        Assert.AreEqual(3, GameModel.DeckCount());
        Assert.AreEqual(30, hero.curHealth);

        // The attack kills the card, and Update(3f) lets its death finish so the draws happen.
        GameModel.Attack(enemyRobot, testCard);

        testCard.Update(3f);

        // Two draws from three cards leave 2 in hand and 1 in the deck.
        Assert.AreEqual(2, GameModel.HandCount());
        Assert.AreEqual(1, GameModel.DeckCount());
    }

    [Test]
    public void TestOnKillWithOneCardInDeck()
    {
        ShadowEraCard hero = new ShadowEraCard(2, 0);
        ShadowEraCard deckCard1 = new ShadowEraCard(21, 0);
        ShadowEraCard enemyRobot = new ShadowEraCard(29, 1);
        
        GameModel.AddDeck(deckCard1);
        GameModel.AddAlly(enemyRobot);
        GameModel.AddAlly(testCard);
        GameModel.SetHero(hero);

        Assert.AreEqual(1, GameModel.DeckCount());
        Assert.AreEqual(30, hero.curHealth);

        GameModel.Attack(enemyRobot, testCard);

        testCard.Update(3f);

        // Only one card can actually be drawn; the second draw finds the deck empty.
        Assert.AreEqual(1, GameModel.HandCount());
        Assert.AreEqual(0, GameModel.DeckCount());
    }

    [Test]
    public void TestOnKillWithNoCardInDeck()
    {
        ShadowEraCard hero = new ShadowEraCard(2, 0);
        ShadowEraCard enemyRobot = new ShadowEraCard(29, 1);

        GameModel.AddAlly(enemyRobot);
        GameModel.AddAlly(testCard);
        GameModel.SetHero(hero);

        Assert.AreEqual(0, GameModel.DeckCount());
        Assert.AreEqual(30, hero.curHealth);

        GameModel.Attack(enemyRobot, testCard);

        testCard.Update(3f);
        // The hero is updated too before its health is read.
        hero.Update(3f);

        Assert.AreEqual(0, GameModel.DeckCount());
        // 2 health lost, one for each draw attempted on the empty deck.
        Assert.AreEqual(28, hero.curHealth);
    }

    [Test]
    public void TestWithRetreat()
    {
        GameModel.AddAlly(testCard);
        ShadowEraCard retreat = new ShadowEraCard(132, 0);
        GameModel.AddHand(retreat);
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));

        // The cast card is triggered directly through SetTarget and OnCast, without Cast.
        retreat.SetTarget(testCard);
        retreat.OnCast();

        Assert.AreEqual(0, GameModel.AlliesCount());

        // The deck still holds both cards, so no draw happened.
        Assert.AreEqual(2, GameModel.DeckCount());
    }
}
