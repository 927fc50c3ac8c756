/*
 * Tests card number 148, with the test card placed in the caster's items. It is cast at an enemy
 * card 184 with durability 4, expecting 1, and then at an enemy card 161 with durability 5,
 * expecting 2, three less each time.
 */
using UnityEngine;
using SharpUnit;

public class se148_Test : TestCase {
    private static int CARD_NUMBER = 148;

    private ShadowEraCard testCard;

    public se148_Test() {}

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
        GameModel.AddItem(testCard);
        ShadowEraCard enemyBattleWell = new ShadowEraCard(184, 1);
        ShadowEraCard enemySword = new ShadowEraCard(161, 1);
        Assert.AreEqual(4, enemyBattleWell.durability);
        Assert.AreEqual(5, enemySword.durability);
        // Only card 184 is added to the enemy items, while card 161 is reached through SetTarget
        // alone, so the second cast works on whatever target is set.
        GameModel.AddItem(enemyBattleWell);

        testCard.SetTarget(enemyBattleWell);
        testCard.OnCast();
        Assert.AreEqual(1, enemyBattleWell.durability);

        testCard.SetTarget(enemySword);
        testCard.OnCast();
        Assert.AreEqual(2, enemySword.durability);
    }
}
