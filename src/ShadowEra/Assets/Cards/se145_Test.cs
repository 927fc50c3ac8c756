/*
 * Tests card number 145. TestUse casts it from hand through GameModel.Cast with one card-21 ally
 * per side, ends two turns, and expects each ally to have lost exactly 1 health. TestWithDeathbone
 * places it straight into the caster's items beside one card-41 ally per side, the caster's
 * starting at 1 health. It expects the caster's ally gone and the hero down 2 after the first pair
 * of EndTurn calls, then the enemy ally gone and the hero down 4 after the second pair.
 */
using UnityEngine;
using SharpUnit;

public class se145_Test : TestCase {
    private static int CARD_NUMBER = 145;

    private ShadowEraCard testCard;

    public se145_Test() {}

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
        // The current side is fixed at 0, so the test card and myAlly belong to the active side.
        GameModel.SetCurSide(0);

        ShadowEraCard myAlly = new ShadowEraCard(21, 0);
        GameModel.AddAlly(myAlly);
        ShadowEraCard enemyAlly = new ShadowEraCard(21, 1);
        GameModel.AddAlly(enemyAlly);

        GameModel.AddHand(testCard);
        // Here the card goes through GameModel.Cast, unlike the tests that call OnCast directly.
        GameModel.Cast(testCard);
        GameModel.EndTurn();
        GameModel.EndTurn();

        // Health is compared with maxHealth, so the check holds whatever starting health card 21
        // has.
        Assert.AreEqual(myAlly.maxHealth - 1, myAlly.curHealth);
        Assert.AreEqual(enemyAlly.maxHealth - 1, enemyAlly.curHealth);
    }

    [Test]
    public void TestAbilityTargets() {
    }

    [Test]
    public void TestDestroyGoodAscendant() {

    }

    [Test]
    public void TestWithDeathbone() {
        ShadowEraCard hero = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero);
        ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
        GameModel.SetHero(enemyHero);

        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));

        // The card is added straight to items, without Cast.
        GameModel.AddItem(testCard);

        //add ally near death
        ShadowEraCard ally = new ShadowEraCard(41, 0);
        // At 1 health, a single point of damage is enough to bring this ally to 0.
        ally.curHealth = 1;
        GameModel.AddAlly(ally);
        ShadowEraCard enemyAlly = new ShadowEraCard(41, 1);
        GameModel.AddAlly(enemyAlly);

        GameModel.EndTurn();
        GameModel.EndTurn();
        ally.Update(2f);
        Assert.AreEqual(0, GameModel.AlliesCount());
        Assert.AreEqual(hero.maxHealth - 2, hero.curHealth);
        // After the first pair of EndTurn calls, only the weakened ally is expected gone, and the
        // enemy ally has lost 1 health.
        Assert.AreEqual(1, GameModel.EnemyAlliesCount());
        Assert.AreEqual(enemyAlly.maxHealth - 1, enemyAlly.curHealth);
        GameModel.EndTurn();
        GameModel.EndTurn();
        enemyAlly.Update(2f);
        // The second pair of EndTurn calls must finish the enemy ally too, leaving the hero 4
        // below maximum in total.
        Assert.AreEqual(0, GameModel.EnemyAlliesCount());
        Assert.AreEqual(hero.maxHealth - 4, hero.curHealth);
    }
}
