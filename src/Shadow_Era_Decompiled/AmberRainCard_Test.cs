/*
 * Unit tests for the Amber Rain hero, each run on a fresh GameModel with card 2 set as the hero.
 * They check that the ability is unavailable without a weapon and that it adds 2 attack to the
 * weapon. They also check that the gain survives another card being attached and attack being
 * recomputed, and that it stacks on an earlier attack reduction.
 */
using SharpUnit;

public class AmberRainCard_Test : TestCase {
    private ShadowEraCard testCard;

    private static int CARD_NUMBER = 2;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(2, 0);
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
    public void TestGainAttackAndNoBonus()
    {
        // No item has been added yet, so GetWeapon finds nothing, the target list is empty and the
        // ability is unavailable.
        bool flag = testCard.CanUseAbility();
        Assert.AreEqual(false, flag);
        ShadowEraCard shadowEraCard = new ShadowEraCard(185, 0);
        int attack = shadowEraCard.attack;
        testCard.shadowEnergy = testCard.AbilityCost() * 10;
        GameModel.AddItem(shadowEraCard);
        // The test relies on card 185, once added as an item, counting as the hero's weapon with
        // canGainBonus set.
        Assert.AreEqual(true, testCard.CanUseAbility());
        testCard.SetTarget(shadowEraCard);
        testCard.OnUseAbility();
        Assert.AreEqual(attack + 2, shadowEraCard.attack);
        // Attaching card 81 and recomputing must leave attack at attack + 2, which shows the bonus
        // held in baseAttack outlasts UpdateAttack.
        ShadowEraCard shadowEraCard2 = new ShadowEraCard(81, 0);
        shadowEraCard2.attachedTo = shadowEraCard;
        shadowEraCard.AttachCard(shadowEraCard2);
        shadowEraCard.UpdateAttack();
        Assert.AreEqual(attack + 2, shadowEraCard.attack);
    }

    [Test]
    public void TestAbilityWithPoorQuality()
    {
        ShadowEraCard shadowEraCard = new ShadowEraCard(185, 0);
        GameModel.AddItem(shadowEraCard);
        int attack = shadowEraCard.attack;
        // Card 139 cast on the weapon first lowers its attack by 1, and the ability must still add
        // its full 2, giving attack - 1 + 2.
        ShadowEraCard shadowEraCard2 = new ShadowEraCard(139, 1);
        shadowEraCard2.SetTarget(shadowEraCard);
        shadowEraCard2.OnCast();
        Assert.AreEqual(attack - 1, shadowEraCard.attack);
        testCard.SetTarget(shadowEraCard);
        testCard.OnUseAbility();
        Assert.AreEqual(attack - 1 + 2, shadowEraCard.attack);
    }
}
