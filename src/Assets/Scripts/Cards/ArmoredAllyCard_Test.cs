/*
 * SharpUnit tests for the card built from number 8 of the Prophecies set. They cover reduced
 * combat damage, unreduced direct damage and the +1 attack when a second copy joins.
 */
using UnityEngine;
using SharpUnit;

public class ArmoredAllyCard_Test : TestCase {
    ShadowEraCard testCard;

    public ArmoredAllyCard_Test() {}

    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(8, CardSet.Prophecies, 0);
    }

    public override void TearDown () {}

    [Test]
    public void TestDamageReduction() {
        GameModel.AddAlly(testCard);
        ShadowEraCard hero = new ShadowEraCard(1, 1);
        GameModel.SetHero(hero);
        ShadowEraCard weapon = new ShadowEraCard(194, 1);
        GameModel.AddItem(weapon);
        Assert.AreEqual(2, weapon.attack);
        // The hero attacks with weapon's asserted attack of 2. The expected loss of 1 health is
        // those 2 points less the 1-point reduction.
        GameModel.Attack(hero, testCard);
        Assert.AreEqual(testCard.maxHealth - 1, testCard.curHealth);
    }

    [Test]
    public void TestDamageNotReduced() {
        GameModel.AddAlly(testCard);
        // A direct Damage call with no attacker is expected to land in full, 2 points.
        testCard.Damage(2);
        Assert.AreEqual(testCard.maxHealth - 2, testCard.curHealth);
    }

    [Test]
    public void TestBuffedByAlly() {
        GameModel.AddAlly(testCard);
        int val = testCard.attack;
        // An unrelated ally must leave attack unchanged, because only number 8 of the Prophecies
        // set counts.
        GameModel.AddAlly(new ShadowEraCard(21, 0));
        Assert.AreEqual(val, testCard.attack);
        ShadowEraCard card = new ShadowEraCard(8, CardSet.Prophecies, 0);
        GameModel.AddAlly(card);
        // Each copy sees the other as the matching ally, so both rise by exactly 1.
        Assert.AreEqual(val+1, testCard.attack);
        Assert.AreEqual(val+1, card.attack);
    }
}
