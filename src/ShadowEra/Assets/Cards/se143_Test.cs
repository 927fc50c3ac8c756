/*
 * Tests card number 143 with a fresh GameModel in each test. TestCast registers two heroes built
 * from card 1 on sides 0 and 1 and gives them shadow energy 2 and 5. It checks that both start at
 * 30 health, calls OnCast directly, and expects both at 0 energy and 28 health.
 */
using UnityEngine;
using SharpUnit;

public class se143_Test : TestCase {
    private static int CARD_NUMBER = 143;

    private ShadowEraCard testCard;

    public se143_Test() {}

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
    public void TestCast() {
        ShadowEraCard hero = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero);
        ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
        GameModel.SetHero(enemyHero);

        hero.SetShadowEnergy(2);
        enemyHero.SetShadowEnergy(5);

        Assert.AreEqual(2, hero.shadowEnergy);
        Assert.AreEqual(5, enemyHero.shadowEnergy);

        // The asserts are made against the hero objects themselves, so they do not depend on which
        // side SetHero filled.
        Assert.AreEqual(30, hero.curHealth);
        Assert.AreEqual(30, enemyHero.curHealth);

        testCard.OnCast();

        Assert.AreEqual(0, hero.shadowEnergy);
        Assert.AreEqual(0, enemyHero.shadowEnergy);

        // Each hero has taken 2 damage, going from 30 to 28.
        Assert.AreEqual(28, hero.curHealth);
        Assert.AreEqual(28, enemyHero.curHealth);
    }
}
