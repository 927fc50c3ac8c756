/*
 * Holds SharpUnit tests for card number 142. SetUp gives every test a fresh GameModel and a new
 * card 142 whose second constructor argument is 0, as for the caster's cards. Each cast test fills
 * both sides' resources with card 26 and puts one card 26 in the caster's deck. It then checks the
 * starting counts, calls OnCast directly and runs Update(3f) on the first enemy resource before
 * reading the deck, hand and enemy resource counts.
 */
using UnityEngine;
using SharpUnit;

public class se142_Test : TestCase {
    /// <summary>
    /// This is the card number under test, and TestSetup checks that the built card reports it.
    /// </summary>
    private static int CARD_NUMBER = 142;

    private ShadowEraCard testCard;

    public se142_Test() {}

    public override void SetUp() {
        // GameModel.model is static shared state, so replacing it here keeps one test's cards from
        // leaking into the next.
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(CARD_NUMBER, 0);
    }

    public override void TearDown() {
    }

    [Test]
    public void TestSetup() {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void TestCastSuccess() {
        //create my resources
        ShadowEraCard myResource = new ShadowEraCard(26, 0);
        ShadowEraCard myResource1 = new ShadowEraCard(26, 0);
        ShadowEraCard myResource2 = new ShadowEraCard(26, 0);
        // AddResource receives cards of both sides, and the counts below show that each card is
        // filed under its own side by the second constructor argument: 0 for the caster and 1 for
        // the enemy.
        GameModel.AddResource(myResource);
        GameModel.AddResource(myResource1);
        GameModel.AddResource(myResource2);

        //create enemy resources
        ShadowEraCard enemyResource = new ShadowEraCard(26, 1);
        ShadowEraCard enemyResource1 = new ShadowEraCard(26, 1);
        ShadowEraCard enemyResource2 = new ShadowEraCard(26, 1);
        ShadowEraCard enemyResource3 = new ShadowEraCard(26, 1);
        GameModel.AddResource(enemyResource);
        GameModel.AddResource(enemyResource1);
        GameModel.AddResource(enemyResource2);
        GameModel.AddResource(enemyResource3);

        //create my deck
        ShadowEraCard myDeck = new ShadowEraCard(26, 0);
        GameModel.AddDeck(myDeck);

        // The preconditions are 3 own resources against the enemy's 4, one deck card and an empty
        // hand.
        Assert.AreEqual(3, GameModel.ResourcesCount());
        Assert.AreEqual(4, GameModel.EnemyResourcesCount());
        Assert.AreEqual(1, GameModel.DeckCount());
        Assert.AreEqual(0, GameModel.HandCount());
        // OnCast is called directly rather than through GameModel.Cast.
        testCard.OnCast();
        GameModel.GetEnemyResource(0).Update(3f);
        // The one deck card is expected to move into the hand, and the enemy is expected to lose
        // one resource, going from 4 to 3.
        Assert.AreEqual(0, GameModel.DeckCount());
        Assert.AreEqual(1, GameModel.HandCount());
        Assert.AreEqual(3, GameModel.EnemyResourcesCount());
    }

    [Test]
    public void TestCastFail() {
        //create my resources
        ShadowEraCard myResource = new ShadowEraCard(26, 0);
        ShadowEraCard myResource1 = new ShadowEraCard(26, 0);
        ShadowEraCard myResource2 = new ShadowEraCard(26, 0);
        ShadowEraCard myResource3 = new ShadowEraCard(26, 0);
        GameModel.AddResource(myResource);
        GameModel.AddResource(myResource1);
        GameModel.AddResource(myResource2);
        GameModel.AddResource(myResource3);

        //create enemy resources
        ShadowEraCard enemyResource = new ShadowEraCard(26, 1);
        ShadowEraCard enemyResource1 = new ShadowEraCard(26, 1);
        ShadowEraCard enemyResource2 = new ShadowEraCard(26, 1);
        GameModel.AddResource(enemyResource);
        GameModel.AddResource(enemyResource1);
        GameModel.AddResource(enemyResource2);

        //create my deck
        ShadowEraCard myDeck = new ShadowEraCard(26, 0);
        GameModel.AddDeck(myDeck);

        // This setup mirrors the previous test with the sides swapped: here the caster has 4
        // resources and the enemy has 3.
        Assert.AreEqual(4, GameModel.ResourcesCount());
        Assert.AreEqual(3, GameModel.EnemyResourcesCount());
        Assert.AreEqual(1, GameModel.DeckCount());
        Assert.AreEqual(0, GameModel.HandCount());
        testCard.OnCast();
        GameModel.GetEnemyResource(0).Update(3f);
        Assert.AreEqual(0, GameModel.DeckCount());
        Assert.AreEqual(1, GameModel.HandCount());
        Assert.AreEqual(3, GameModel.EnemyResourcesCount());
    }
}
