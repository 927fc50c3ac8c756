/*
 * Tests card number 150. Five card-21 deck cards and one card-40 ally are set up, the card is cast
 * on that ally via SetTarget and OnCast, and after Update(2f) the ally is expected gone from the
 * test card's side with three cards in hand.
 */
using UnityEngine;
using SharpUnit;

public class se150_Test : TestCase {
    private static int CARD_NUMBER = 150;

    private ShadowEraCard testCard;

    public se150_Test() {}

    public override void SetUp() {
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
    public void TestUse() {
        // There are five deck cards, more than the three expected in hand, so a short deck does
        // not limit the count.
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));

        ShadowEraCard ally = new ShadowEraCard(40, 0);
        GameModel.AddAlly(ally);
        Assert.AreEqual(1, GameModel.AlliesCount());

        testCard.SetTarget(ally);
        testCard.OnCast();
        ally.Update(2f);

        // Allies are counted on the test card's own side, the side the ally was added to.
        Assert.AreEqual(0, GameModel.AlliesCount(testCard.ownerSide));
        Assert.AreEqual(3, GameModel.HandCount());
    }
}
