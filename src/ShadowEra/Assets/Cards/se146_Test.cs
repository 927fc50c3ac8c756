/*
 * Tests card number 146 with side 0 current. A card-21 ally is added before the test card, which
 * is placed straight into items. An enemy card-47 ally with attack 1 then attacks it, and after
 * Update(1f) the ally's attack is expected to rise from 3 to 4.
 */
using UnityEngine;
using SharpUnit;

public class se146_Test : TestCase {
    private static int CARD_NUMBER = 146;

    private ShadowEraCard testCard;
    private ShadowEraCard enemyAlly;

    public se146_Test() {}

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
        GameModel.SetCurSide(0);

        ShadowEraCard myAlly = new ShadowEraCard(21, 0);
        GameModel.AddAlly(myAlly);
        GameModel.AddItem(testCard);
        // The ally is expected at attack 3 while still undamaged with the item in play.
        Assert.AreEqual(3, myAlly.attack);

        ShadowEraCard enemyAlly = new ShadowEraCard(47, 1);
        GameModel.AddAlly(enemyAlly);

        Assert.AreEqual(1, enemyAlly.attack);
        GameModel.Attack(enemyAlly, myAlly);
        myAlly.Update(1f);
        Assert.AreEqual(4, myAlly.attack);
    }
}
