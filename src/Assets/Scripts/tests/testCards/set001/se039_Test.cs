/*
 * Tests card 39's revival. When a friendly ally dies while this card is in play, the ally is back
 * among the allies with 2 more attack and health and exhausted, and this card ends in the
 * graveyard. Further tests cover a mass kill by card 93 and a second revival after the card is put
 * back. They also check stacking with card 32's bonus, a death on the enemy's turn, and an
 * undamageable card that leaves the ally dead.
 */
using SharpUnit;

public class se039_Test : TestCase
{
    ShadowEraCard testCard;
    private static int CARD_NUMBER = 39;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(CARD_NUMBER, 0);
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
    public void TestAllyKilled()
    {
        GameModel.AddAlly(testCard);
        ShadowEraCard ally = new ShadowEraCard(21, 0);
        GameModel.AddAlly(ally);

        int defaultAttack = ally.attack;
        int defaultHealth = ally.curHealth;

        ally.Damage(99);
        // Both cards are updated so the ally's death and this card's own destruction can complete
        // before the checks.
        ally.Update(3f);
        testCard.Update(3f);

        // One ally left: the revived one, with testCard gone to the graveyard.
        Assert.AreEqual(1, GameModel.AlliesCount());
        Assert.True(GameModel.AlliesContains(ally));
        Assert.False(GameModel.AlliesContains(testCard));
        Assert.True(GameModel.GraveyardContains(testCard));

        // Stats are measured from before the kill, so an ally at 3 attack is expected back at 5.
        Assert.AreEqual(defaultAttack + 2, ally.attack);
        Assert.AreEqual(defaultHealth + 2, ally.curHealth);
        Assert.True(ally.isExhausted);
    }

    [Test]
    public void TestTidalWave()
    {
        GameModel.AddAlly(testCard);
        ShadowEraCard ally = new ShadowEraCard(21, 0);
        GameModel.AddAlly(ally);
        ShadowEraCard wave = new ShadowEraCard(93, 0);
        GameModel.AddHand(wave);

        GameModel.Cast(wave);

        // Card 93 removes both allies at once, and neither comes back.
        ally.Update(8f);
        testCard.Update(8f);

        Assert.AreEqual(0, GameModel.AlliesCount());
        Assert.True(GameModel.GraveyardContains(ally));
        Assert.True(GameModel.GraveyardContains(testCard));
    }

    [Test]
    public void BringBackTwice()
    {
        GameModel.AddAlly(testCard);
        ShadowEraCard ally = new ShadowEraCard(21, 0);
        GameModel.AddAlly(ally);

        int defaultAttack = ally.attack;
        int defaultHealth = ally.curHealth;

        ally.Damage(99);
        ally.Update(3f);
        testCard.Update(3f);

        Assert.AreEqual(1, GameModel.AlliesCount());
        Assert.True(GameModel.AlliesContains(ally));
        Assert.False(GameModel.AlliesContains(testCard));
        Assert.True(GameModel.GraveyardContains(testCard));

        Assert.AreEqual(defaultAttack + 2, ally.attack);
        Assert.AreEqual(defaultHealth + 2, ally.curHealth);

        // testCard is moved from the graveyard back to the allies by hand to test a second
        // revival.
        GameModel.RemoveGraveyard(testCard);
        GameModel.AddAlly(testCard);

        ally.Damage(99);
        ally.Update(3f);
        testCard.Update(3f);

        Assert.AreEqual(1, GameModel.AlliesCount());
        Assert.True(GameModel.AlliesContains(ally));
        Assert.False(GameModel.AlliesContains(testCard));
        Assert.True(GameModel.GraveyardContains(testCard));

        // Still the first defaults plus 2, so the second revival does not stack on the first
        // bonus.
        Assert.AreEqual(defaultAttack + 2, ally.attack);
        Assert.AreEqual(defaultHealth + 2, ally.curHealth);
    }

    [Test]
    public void TestWithAldon()
    {
        GameModel.AddAlly(testCard);
        ShadowEraCard ally = new ShadowEraCard(30, 0);
        GameModel.AddAlly(ally);

        int defaultAttack = ally.attack;
        int defaultHealth = ally.curHealth;

        ShadowEraCard aldon = new ShadowEraCard(32, 0);
        GameModel.AddAlly(aldon);

        // Card 32 is in play on side 0's turn, so the ally starts at 1 above its default.
        Assert.AreEqual(defaultAttack + 1, ally.attack);

        ally.Damage(99);
        ally.Update(3f);
        testCard.Update(3f);

        // Two allies remain because card 32 stays in play beside the revived ally.
        Assert.AreEqual(2, GameModel.AlliesCount());
        Assert.True(GameModel.AlliesContains(ally));
        Assert.False(GameModel.AlliesContains(testCard));
        Assert.True(GameModel.GraveyardContains(testCard));

        // Default plus 2 from the revival plus 1 from card 32.
        Assert.AreEqual(defaultAttack + 2 + 1, ally.attack);
        Assert.AreEqual(defaultHealth + 2, ally.curHealth);
    }

    [Test]
    public void TestOnEnemysTurn()
    {
        GameModel.AddAlly(testCard);
        ShadowEraCard ally = new ShadowEraCard(21, 0);
        GameModel.AddAlly(ally);

        int defaultAttack = ally.attack;
        int defaultHealth = ally.curHealth;

        // The kill happens on side 1's turn; the second EndTurn returns play to side 0 before the
        // checks.
        GameModel.EndTurn();

        ally.Damage(99);
        ally.Update(3f);
        testCard.Update(3f);

        GameModel.EndTurn();

        Assert.AreEqual(1, GameModel.AlliesCount());
        Assert.True(GameModel.AlliesContains(ally));
        Assert.False(GameModel.AlliesContains(testCard));
        Assert.True(GameModel.GraveyardContains(testCard));

        Assert.AreEqual(defaultAttack + 2, ally.attack);
        Assert.AreEqual(defaultHealth + 2, ally.curHealth);
        Assert.True(ally.isExhausted);
    }

    [Test]
    public void TestWithHolyShield()
    {
        GameModel.AddAlly(testCard);
        ShadowEraCard ally = new ShadowEraCard(21, 0);
        GameModel.AddAlly(ally);

        Assert.AreEqual(2, GameModel.AlliesCount());

        ShadowEraCard goodDeeds = new ShadowEraCard(97, 0);
        // Card 97 is cast straight onto testCard, after which it cannot be damaged.
        goodDeeds.SetTarget(testCard);
        goodDeeds.OnCast();

        Assert.False(testCard.CanBeDamaged(false));

        ally.Damage(99);
        ally.Update(2f);

        // Because testCard cannot be damaged, the ally is not brought back and only testCard
        // remains.
        Assert.True(GameModel.GraveyardContains(ally));
        Assert.AreEqual(1, GameModel.AlliesCount());
    }
}
