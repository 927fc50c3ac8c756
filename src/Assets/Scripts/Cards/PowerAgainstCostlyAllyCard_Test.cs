/*
 * Checks the +1 damage from testCard at attack 3 against a 10-health ally, and its absence when
 * testCard defends or attacks a hero.
 */
using SharpUnit;

public class PowerAgainstCostlyAllyCard_Test : TestCase {
    ShadowEraCard testCard;

    public PowerAgainstCostlyAllyCard_Test() {}

    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(2, CardSet.Prophecies, 0);
    }

    public override void TearDown() {}

    [Test]
    public void TestAbility() {
        GameModel.AddAlly(testCard);
        ShadowEraCard target = new ShadowEraCard(21, 1);
        GameModel.AddAlly(target);
        target.castCost = 1;
        target.attack = 0;
        target.maxHealth = 10;
        target.curHealth = 10;
        Assert.AreEqual(3, testCard.attack);
        GameModel.Attack(testCard, target);
        // At castCost 1, 3 damage is expected: 10 to 7.
        Assert.AreEqual(target.maxHealth - testCard.attack, target.curHealth);
        target.curHealth = target.maxHealth;
        target.castCost = 5;
        GameModel.Attack(testCard, target);
        // At castCost 5, 4 damage is expected: 10 to 6.
        Assert.AreEqual(target.maxHealth - testCard.attack - 1, target.curHealth);
    }

    [Test]
    public void TestNoBonusOnDefend() {
        GameModel.AddAlly(testCard);
        ShadowEraCard target = new ShadowEraCard(21, 1);
        GameModel.AddAlly(target);
        target.castCost = 5;
        target.attack = 0;
        target.maxHealth = 10;
        target.curHealth = 10;
        Assert.AreEqual(3, testCard.attack);
        GameModel.Attack(target, testCard);
        // Here target is the attacker, so the damage target takes back is expected to be plain
        // attack 3, 10 to 7, even though it costs 5.
        Assert.AreEqual(target.maxHealth - testCard.attack, target.curHealth);
    }

    [Test]
    public void TestNoBonusOnHero() {
        GameModel.AddAlly(testCard);
        ShadowEraCard target = new ShadowEraCard(1, 1);
        GameModel.SetHero(target);

        GameModel.Attack(testCard, target);
        // The card set through SetHero is expected to take only testCard's plain attack.
        Assert.AreEqual(target.maxHealth - testCard.attack, target.curHealth);
    }
}
