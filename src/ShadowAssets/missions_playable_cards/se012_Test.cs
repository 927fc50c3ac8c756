/*
 * Tests for the hero with card number 12. After the ability, the weapon's attack rises by 1 and
 * the hero's attack deals one more damage. Attacking an ally then removes it from the board. Each
 * test starts from a fresh GameModel with this hero on side 0.
 */
using SharpUnit;

using UnityEngine;

public class se012_Test : TestCase
{
    private static int CARD_NUMBER = 12;
    private ShadowEraCard testCard;
    
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(CARD_NUMBER, 0);
        GameModel.SetHero(testCard);
    }
    
    public override void TearDown()
    {
    }
    
    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void TestAttackDamageIncreased()
    {
        var enemyHero = new ShadowEraCard(13,1);
        GameModel.SetHero(enemyHero);

        var ally = new ShadowEraCard(21, 1);
        GameModel.AddAlly(ally);

        ShadowEraCard weapon = new ShadowEraCard(185, 0);

        GameModel.AddHand(weapon);

        testCard.shadowEnergy = testCard.AbilityCost() * 10;

        // The weapon goes through the hand and is then moved to the items, so it ends up equipped
        // with the hand empty.
        GameModel.AddItem(weapon);
        GameModel.RemoveHand(weapon);

        Assert.AreEqual(true, testCard.CanUseAbility());

        int attack = weapon.attack;
        GameModel.Attack(testCard, enemyHero);

        Assert.AreEqual(enemyHero.maxHealth - attack , enemyHero.curHealth);

        enemyHero.curHealth = enemyHero.maxHealth;

        testCard.OnUseAbility();

        // attack was read before the ability, so this checks a +1 applied to the weapon's own
        // attack value.
        Assert.AreEqual(attack + 1, weapon.attack);

        GameModel.Attack(testCard, enemyHero);

        Assert.AreEqual(enemyHero.maxHealth - attack - 1 , enemyHero.curHealth);

        // Exhaustion from the earlier attack and ability use is cleared, so the hero can attack
        // again in the same test.
        testCard.SetExhausted(false);
        testCard.SetAbilityExhausted(false);

        testCard.SetTarget(ally);
        GameModel.Attack(testCard, ally);

        ally.Update(2.0f);

        // The test expects no enemy ally left after one attack by the buffed hero.
        Assert.AreEqual(0, GameModel.EnemyAlliesCount());
    }
}
