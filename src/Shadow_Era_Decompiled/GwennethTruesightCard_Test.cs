/*
 * Tests the Gwenneth Truesight hero, card 4, using card 186 added as an item as its weapon. The
 * first test compares attacks before and after the ability. It then follows two EndTurn calls to
 * show the +2 attack lasting through the first and gone after the second. The second test checks
 * that a buffed weapon that is destroyed, returned to hand and cast again carries no bonus.
 */
using SharpUnit;

public class GwennethTruesightCard_Test : TestCase {
    private ShadowEraCard testCard;

    private static int CARD_NUMBER = 4;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(4, 0);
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
    public void TestCanUseAbility()
    {
        GameModel.SetHero(testCard);
        testCard.ownerSide = 0;
        ShadowEraCard shadowEraCard = new ShadowEraCard(2, 1);
        GameModel.SetHero(shadowEraCard);
        ShadowEraCard shadowEraCard2 = new ShadowEraCard(21, 1);
        GameModel.AddAlly(shadowEraCard2);
        testCard.shadowEnergy = 10;
        // An enemy ally alone is no target, because the ability needs a weapon, so this stays
        // false until the item is added.
        Assert.False(testCard.CanUseAbility());
        ShadowEraCard shadowEraCard3 = new ShadowEraCard(186, 0);
        int attack = shadowEraCard3.attack;
        int durability = shadowEraCard3.durability;
        GameModel.AddItem(shadowEraCard3);
        Assert.True(testCard.CanUseAbility());
        Assert.AreEqual(30, shadowEraCard.curHealth);
        // A plain attack takes the enemy hero from 30 to 29 and costs the weapon 1 durability.
        // Durability is then restored so the +2 check has a known base.
        GameModel.Attack(testCard, shadowEraCard);
        Assert.AreEqual(29, shadowEraCard.curHealth);
        Assert.AreEqual(durability - 1, shadowEraCard3.durability);
        shadowEraCard3.durability = durability;
        testCard.SetExhausted(false);
        Assert.True(testCard.CanUseAbility());
        testCard.SetTarget(shadowEraCard3);
        testCard.OnUseAbility();
        Assert.AreEqual(attack + 2, shadowEraCard3.attack);
        Assert.AreEqual(durability + 2, shadowEraCard3.durability);
        Assert.AreEqual(29, shadowEraCard.curHealth);
        // After the ability, the same attack removes 3 health, from 29 to 26, which reflects the
        // extra 2 attack.
        GameModel.Attack(testCard, shadowEraCard);
        Assert.AreEqual(26, shadowEraCard.curHealth);
        // The bonus holds through one EndTurn and is gone once a second EndTurn has passed.
        GameModel.EndTurn();
        Assert.AreEqual(shadowEraCard3.attack, attack + 2);
        GameModel.EndTurn();
        Assert.AreEqual(attack, shadowEraCard3.attack);
    }

    [Test]
    public void TestStolenBuff()
    {
        GameModel.SetHero(testCard);
        ShadowEraCard shadowEraCard = new ShadowEraCard(2, 1);
        GameModel.SetHero(shadowEraCard);
        testCard.shadowEnergy = 10;
        ShadowEraCard shadowEraCard2 = new ShadowEraCard(186, 0);
        int attack = shadowEraCard2.attack;
        GameModel.AddItem(shadowEraCard2);
        testCard.SetTarget(shadowEraCard2);
        testCard.OnUseAbility();
        Assert.AreEqual(attack + 2, shadowEraCard2.attack);
        // 99 damage followed by 2 seconds of Update destroys the weapon, and its attack then reads
        // its original value.
        shadowEraCard2.Damage(99);
        shadowEraCard2.Update(2f);
        Assert.AreEqual(attack, shadowEraCard2.attack);
        GameModel.EndTurn();
        // Card 169, used by the other side, puts the weapon back into this side's hand. Casting it
        // again must not restore the +2.
        ShadowEraCard shadowEraCard3 = new ShadowEraCard(169, 1);
        GameModel.AddItem(shadowEraCard3);
        shadowEraCard3.OnUseAbility();
        Assert.AreEqual(1, GameModel.HandCount());
        Assert.True(GameModel.HandContains(shadowEraCard2));
        GameModel.Cast(shadowEraCard2);
        Assert.AreEqual(attack, shadowEraCard2.attack);
    }
}
