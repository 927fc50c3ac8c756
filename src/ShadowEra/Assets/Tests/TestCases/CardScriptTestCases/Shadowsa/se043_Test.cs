using SharpUnit;

/// <summary>
/// Tests for card 43: each damage instance is cut by 1. So 1 does nothing, 4 deals 3, and 5 deals
/// 4.
/// </summary>
public class se043_Test : TestCase
{
    private static int CARD_NUMBER = 43;

    private ShadowEraCard testCard;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(CARD_NUMBER, 0);
        GameModel.AddAlly(testCard);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestReceiveDamage()
    {
        Assert.AreEqual(4, testCard.curHealth);

        //damaged by a card that deals 1 damage.
        testCard.Damage(1);

        //card shouldn't have been damaged
        Assert.AreEqual(4, testCard.curHealth);

        //Damaged by a card that deals 4 damage (just to be safe)
        testCard.Damage(4);

        //should receive 3.
        Assert.AreEqual(1, testCard.curHealth);
    }

    [Test]
    public void TestReceiveALotOfDamage()
    {
        //sanity check
        Assert.AreEqual(4, testCard.curHealth);

        //damaged by a card that deals 5 damage.
        testCard.Damage(5);

        //should receive 4 damage, so health reads as 0
        Assert.AreEqual(0, testCard.curHealth);
    }

    [Test]
    public void TestMultipleDOTs()
    {
        // Health is raised to 10 so both damage-over-time spells can land without killing the
        // card.
        testCard.maxHealth = 10;
        testCard.curHealth = 10;

        // The turn passes to side 1, the side both spells are created for.
        GameModel.EndTurn();

        ShadowEraCard spell = new ShadowEraCard(82, 1);
        spell.SetTarget(testCard);
        spell.OnCast();

        Assert.True(testCard.isPoisoned);

        ShadowEraCard spell2 = new ShadowEraCard(83, 1);
        spell2.SetTarget(testCard);
        spell2.OnCast();

        Assert.True(testCard.isOnFire);
        // Both spells together leave it at 10 - 2 = 8. The following EndTurn is expected to keep
        // it at 8.
        Assert.AreEqual(testCard.maxHealth - 2, testCard.curHealth);

        GameModel.EndTurn();

        Assert.AreEqual(testCard.maxHealth - 2, testCard.curHealth);
    }
}
