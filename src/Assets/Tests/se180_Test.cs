/*
 * Checks card 180 held as side 0's item. After card 71 is cast at the hero, the hero must stay at
 * full health even after 4 self-damage. An attack by card 21 must land 1 less than its attack, and
 * two EndTurn calls must cost the hero 1 health.
 */
using UnityEngine;
using SharpUnit;

public class se180_Test : TestCase {

    private ShadowEraCard testCard;
    private ShadowEraCard hero;
    private static int CARD_NUMBER = 180;

    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(CARD_NUMBER, 0);
        hero = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero);
        GameModel.AddItem(testCard);
    }
    
    public override void TearDown() {
    }
    
    [Test]
    public void TestSetup() {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void TestWithAbility() {
        ShadowEraCard formerArcanist = new ShadowEraCard(71, 1);
        GameModel.AddHand(formerArcanist);
        formerArcanist.SetTarget(hero);
        formerArcanist.OnCast();
        Assert.AreEqual(hero.maxHealth, hero.curHealth);
        hero.Damage(4, 0f, hero);
        Assert.AreEqual(hero.maxHealth, hero.curHealth);
    }

    [Test]
    public void TestWithCombat() {
        ShadowEraCard card = new ShadowEraCard(21, 1);
        GameModel.AddAlly(card);
        Assert.AreEqual(3, card.attack);
        GameModel.Attack(card, hero);
        // The expected health is maxHealth minus attack plus 1: with attack 3, the hero loses 2.
        Assert.AreEqual(hero.maxHealth-card.attack+1, hero.curHealth);
    }

    [Test]
    public void TestWithDrawDamage() {
        GameModel.EndTurn();
        GameModel.EndTurn();
        Assert.AreEqual(hero.maxHealth - 1, hero.curHealth);
    }
}
