/*
 * Checks card 46's ability, which swaps health for attack: each use takes 3 health and adds 3
 * attack to a card that starts at 5 health and 2 attack. SetUp gives side 0 one resource and
 * refreshes mana so the ability can be paid for. The tests cover an undamaged card, a damaged one,
 * one too hurt to use the ability, and whether ending the turn undoes the change.
 */
using SharpUnit;

public class se046_Test : TestCase
{
    private static int CARD_NUMBER = 46;

    private ShadowEraCard testCard;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(CARD_NUMBER, 0);

        ShadowEraCard hero  = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero);

        ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
        GameModel.SetHero(enemyHero);

        ShadowEraCard resource = new ShadowEraCard(26, 0);
        GameModel.AddResource(resource);//for cost.
        GameModel.UpdateAvailableMana();
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestChangeStats()
    {
        Assert.AreEqual(5, testCard.curHealth);
        Assert.AreEqual(2, testCard.attack);

        Assert.True(testCard.CanUseAbility());

        testCard.OnUseAbility();

        Assert.AreEqual(2, testCard.curHealth);
        Assert.AreEqual(5, testCard.attack);
    }

    [Test]
    public void TestChangeStatsDamaged()
    {
        Assert.AreEqual(5, testCard.curHealth);
        Assert.AreEqual(2, testCard.attack);

        // At 4 health the ability is still allowed, and it leaves 4 - 3 = 1.
        testCard.Damage(1);
        Assert.AreEqual(4, testCard.curHealth);

        Assert.True(testCard.CanUseAbility());

        testCard.OnUseAbility();

        Assert.AreEqual(1, testCard.curHealth);
        Assert.AreEqual(5, testCard.attack);
    }

    [Test]
    public void TestUnableToChangeStats()
    {
        Assert.AreEqual(5, testCard.curHealth);
        Assert.AreEqual(2, testCard.attack);

        // At 3 health the ability is expected to be blocked.
        testCard.Damage(2);
        Assert.AreEqual(3, testCard.curHealth);
        Assert.False(testCard.CanUseAbility());
    }

    [Test]
    public void TestChangedStatsAfterTurnEnd()
    {
        testCard.OnUseAbility();

        Assert.AreEqual(2, testCard.curHealth);
        Assert.AreEqual(5, testCard.attack);

        // Ending the turn alone is expected to leave the traded stats in place.
        GameModel.EndTurn();

        Assert.AreEqual(2, testCard.curHealth);
        Assert.AreEqual(5, testCard.attack);
    }
}
