/*
 * Tests card number 149. A side-0 hero built from card 1 with shadow energy 5 is registered, the
 * card is cast from hand through GameModel.Cast, and the hero is expected to hold 8 energy.
 */
using UnityEngine;
using SharpUnit;

public class se149_Test : TestCase {
    private static int CARD_NUMBER = 149;

    private ShadowEraCard testCard;

    public se149_Test() {}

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
        GameModel.AddHand(testCard);
        ShadowEraCard myHero = new ShadowEraCard(1, 0);
        myHero.SetShadowEnergy(5);
        GameModel.SetHero(myHero);

        // Cast is given a card that was placed in the hand beforehand.
        GameModel.Cast(testCard);
        Assert.AreEqual(8, myHero.shadowEnergy);
    }
}
