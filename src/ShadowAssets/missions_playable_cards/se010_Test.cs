/*
 * Tests for the hero with card number 10. After its ability, a hero attack does 2 more damage and
 * removes a card from the enemy hand. Each test sets an enemy hero on side 1, sets the test hero
 * again, and gives ten times the ability cost in energy. It adds hand cards and weapons of card
 * number 185, uses the ability, and compares health and hand counts. The cases cover the bonus
 * ending after two EndTurn calls, use during the other side's turn, and an enemy weapon striking
 * back.
 */
using SharpUnit;

using UnityEngine;

public class se010_Test : TestCase
{
    private static int CARD_NUMBER = 10;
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
    public void DrawACard()
    {
        var testHero = new ShadowEraCard(1 , 1);
        GameModel.SetHero(testHero);
        GameModel.SetHero(testCard);
        // Ten times the cost keeps the energy check from blocking any use in the test.
        testCard.SetShadowEnergy(testCard.AbilityCost() * 10);

        var ally = new ShadowEraCard(21, 1);
        GameModel.AddAlly(ally);

        var handCard = new ShadowEraCard(21, 1);
        var handCard1 = new ShadowEraCard(21, 1);
        var handCard2 = new ShadowEraCard(21, 1);
    
        GameModel.AddHand(handCard);
        GameModel.AddHand(handCard1);
        GameModel.AddHand(handCard2);
        // The hand cards are created for side 1, so the baseline is the enemy hand count.
        int startHand = GameModel.EnemyHandCount();

        // Without a weapon the hero cannot attack. The item added next is what makes CanAttack
        // true.
        Assert.AreEqual(false, testCard.CanAttack());

        //дать оружие
        var weapon = new ShadowEraCard(185, 0);
        GameModel.AddItem(weapon);
        int startDamage = weapon.attack;

        Assert.AreEqual(true, testCard.CanAttack());
        Assert.AreEqual(true, testCard.CanUseAbility());

        //атакуем
        int startHealth = testHero.curHealth;
        GameModel.Attack(testCard, testHero);
        Assert.AreEqual(startHealth - weapon.attack, testHero.curHealth);

        // A plain attack before the ability must leave the enemy hand unchanged.
        Assert.AreEqual(startHand, GameModel.EnemyHandCount());

        testCard.ClearTargets();
        testCard.SetTarget(testHero);
        testCard.OnUseAbility();

        //атакуем
        testHero.curHealth  = testHero.maxHealth;
        GameModel.Attack(testCard, testHero);
        // startDamage holds the pre-ability weapon attack. With attack a, health must drop by a +
        // 2, and the enemy hand must lose one card.
        Assert.AreEqual(testHero.maxHealth - startDamage - 2, testHero.curHealth);

        //проверим
        Assert.AreEqual(startHand - 1, GameModel.EnemyHandCount());

        //новый ход
        GameModel.EndTurn();
        GameModel.EndTurn();
        //попробуем атаковать
        startHealth = testHero.curHealth;

        GameModel.Attack(testCard, testHero);
        // After two EndTurn calls the bonus is gone, so the damage equals weapon.attack again.
        Assert.AreEqual(startHealth - weapon.attack, testHero.curHealth);
    }

    [Test]
    public void TestOnEnemysTurn()
    {
        var testHero = new ShadowEraCard(1 , 1);
        GameModel.SetHero(testHero);
        GameModel.SetHero(testCard);
        testCard.SetShadowEnergy(testCard.AbilityCost() * 10);

        // Ending the turn first puts the ability use into the other side's turn.
        GameModel.EndTurn();

        GameModel.AddHand(new ShadowEraCard(21, 1));
        GameModel.AddHand(new ShadowEraCard(21, 1));
        GameModel.AddHand(new ShadowEraCard(21, 1));
        // Taken before the side 0 card is added. The final checks expect this count to fall by one
        // while EnemyHandCount stays the same.
        var handCount = GameModel.HandCount();

        GameModel.AddHand(new ShadowEraCard(21, 0));
        int startHand = GameModel.EnemyHandCount();

        Assert.AreEqual(false, testCard.CanAttack());

        //дать оружие
        var weapon = new ShadowEraCard(185, 0);
        GameModel.AddItem(weapon);
        GameModel.AddItem(new ShadowEraCard(185, 1));

        testCard.ClearTargets();
        testCard.SetTarget(testHero);

        //кастуем
        testCard.OnUseAbility();

    
        //атакуем
        testHero.curHealth = testHero.maxHealth;
        // Here the enemy hero attacks the test hero, the reverse of the other tests.
        GameModel.Attack(testHero, testCard);

        //проверим
        Assert.AreEqual(startHand, GameModel.EnemyHandCount());
        Assert.AreEqual(handCount - 1, GameModel.HandCount());
    }


    [Test]
    public void TestAbilityWithEnemyHero()
    {
        var testHero = new ShadowEraCard(1 , 1);
        GameModel.SetHero(testHero);
        GameModel.SetHero(testCard);
        testCard.SetShadowEnergy(testCard.AbilityCost() * 10);

        //дать оружие
        var weapon = new ShadowEraCard(185, 0);
        GameModel.AddItem(weapon);

        var enemyWeapon = new ShadowEraCard(185, 1);
        GameModel.AddItem(enemyWeapon);

    
        GameModel.AddHand(new ShadowEraCard(21, 1));
        GameModel.AddHand(new ShadowEraCard(21, 1));
        GameModel.AddHand(new ShadowEraCard(21, 1));
        int startHand = GameModel.EnemyHandCount();

        //кастуем
        testCard.OnUseAbility();

        //атакуем
        GameModel.Attack(testCard, testHero);

        //проверим
        Assert.AreEqual(testHero.maxHealth - weapon.attack, testHero.curHealth);
        // Both heroes hold weapons, so the test hero is expected to lose the enemy weapon's attack
        // as well.
        Assert.AreEqual(testCard.maxHealth - enemyWeapon.attack, testCard.curHealth);
        Assert.AreEqual(startHand - 1, GameModel.EnemyHandCount());
    }

}
