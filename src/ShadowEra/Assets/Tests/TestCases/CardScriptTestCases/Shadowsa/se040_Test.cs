/*
 * Checks that an ally of card 40 on side 0 narrows the attack targets offered to side 1. SetUp
 * puts a hero and a card-21 ally on each side. Each test makes side 1 current and compares the
 * ordered list from GetAttackTargets before and after copies of the card are added. GameModel is
 * used through static members, so every SetUp replaces GameModel.model and each test starts from a
 * new game.
 */
using System.Collections.Generic;
using SharpUnit;

public class se040_Test : TestCase
{
    private static int CARD_NUMBER = 40;

    /// <summary>
    /// The card under test, owned by side 0; the tests put it on the board themselves.
    /// </summary>
    private ShadowEraCard testCard;
    private ShadowEraCard hero;
    private ShadowEraCard enemyHero;
    private ShadowEraCard ally;
    private ShadowEraCard enemyAlly;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(CARD_NUMBER, 0);

        hero = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero);

        enemyHero = new ShadowEraCard(1, 1);
        GameModel.SetHero(enemyHero);

        ally = new ShadowEraCard(21, 0);
        GameModel.AddAlly(ally);

        enemyAlly = new ShadowEraCard(21, 1);
        GameModel.AddAlly(enemyAlly);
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
    public void TestOneAeonStormcaller()
    {
        GameModel.SetCurSide(1);

        List<ShadowEraCard> targets = GameModel.GetAttackTargets(null, true);
        
        Assert.AreEqual(2, targets.Count);
        Assert.True(targets[0] == hero);
        Assert.True(targets[1] == ally);

        // Once this card is on side 0, the plain ally drops out of side 1's targets, leaving the
        // hero and this card.
        GameModel.AddAlly(testCard);

        GameModel.SetCurSide(1);

        targets = GameModel.GetAttackTargets(null, true);
        Assert.AreEqual(2, targets.Count);
        Assert.True(targets[0] == hero);
        Assert.True(targets[1] == testCard);

        // Removing the card and running Update is expected to bring back the original
        // hero-and-ally list.
        GameModel.RemoveAlly(testCard);
        GameModel.Update(1.0f);

        targets = GameModel.GetAttackTargets(null, true);
        Assert.AreEqual(2, targets.Count);
        Assert.True(targets[0] == hero);
        Assert.True(targets[1] == ally);
    }

    [Test]
    public void TestManyAeonStormcaller()
    {
        //For testing that Aeon Stormcaller DOESN'T interfere with the effects of other protect abilities.
        GameModel.SetCurSide(1);

        List<ShadowEraCard> targets = GameModel.GetAttackTargets(null, true);

        Assert.AreEqual(2, targets.Count);
        Assert.True(targets[0] == hero);
        Assert.True(targets[1] == ally);

        GameModel.AddAlly(testCard);

        ShadowEraCard card2 = new ShadowEraCard(CARD_NUMBER, 0);
        GameModel.AddAlly(card2);

        GameModel.SetCurSide(1);

        targets = GameModel.GetAttackTargets(null, true);
        // With two copies both follow the hero and the plain ally is still left out, so the list
        // grows to three.
        Assert.AreEqual(3, targets.Count);
        Assert.True(targets[0] == hero);
        Assert.True(targets[1] == testCard);
        Assert.True(targets[2] == card2);
    }

}
