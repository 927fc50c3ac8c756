/*
 * Tests that a damaging hero attack raises both heroes' shadow energy by one, and that an attack
 * dealing no damage leaves both unchanged.
 */
using SharpUnit;

public class ShadowEnergyWeapon_Test : TestCase
{
    private ShadowEraCard testCard;

    public ShadowEnergyWeapon_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();

        testCard = new ShadowEraCard(147, CardSet.Prophecies);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestAbility()
    {
        ShadowEraCard owner = new ShadowEraCard( 19, 0 );
        GameModel.SetHero( owner );
        // Both heroes' energy is set directly to 1 as a known starting point.
        owner.shadowEnergy = 1;
        ShadowEraCard enemyHero = new ShadowEraCard( 19, 1 );
        GameModel.SetHero( enemyHero );
        enemyHero.shadowEnergy = 1;

        ShadowEraCard bigAlly = new ShadowEraCard( 39, 1 );
        GameModel.AddAlly( bigAlly );

        GameModel.SetCurSide( 0 );
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        testCard.Update(5.0f);

        // Energy is recorded after casting, so only changes caused by the attack are measured.
        int ownerEnergy = owner.shadowEnergy;
        int enemyEnergy = enemyHero.shadowEnergy;
        GameModel.Attack( owner, bigAlly );
        bigAlly.Update( 5.0f );

        Assert.AreEqual( ownerEnergy + 1, owner.shadowEnergy );
        Assert.AreEqual( enemyEnergy + 1, enemyHero.shadowEnergy );
    }

    [Test]
    public void TestWithNoDamage()
    {
        ShadowEraCard owner = new ShadowEraCard( 19, 0 );
        GameModel.SetHero( owner );
        owner.shadowEnergy = 1;
        ShadowEraCard enemyHero = new ShadowEraCard( 19, 1 );
        GameModel.SetHero( enemyHero );
        enemyHero.shadowEnergy = 1;

        // Card 163 is an enemy item. With it in play, the test expects the hero's attack to leave
        // the enemy hero at full health.
        ShadowEraCard curse = new ShadowEraCard( 163, 1 );
        GameModel.AddItem( curse );

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        testCard.Update(5.0f);

        int ownerEnergy = owner.shadowEnergy;
        int enemyEnergy = enemyHero.shadowEnergy;
        GameModel.Attack( owner, enemyHero );
        enemyHero.Update( 5.0f );

        // Full health confirms the attack did no damage. The di.damage > 0 check then grants no
        // energy.
        Assert.AreEqual( enemyHero.maxHealth, enemyHero.curHealth );
        Assert.AreEqual( ownerEnergy, owner.shadowEnergy );
        Assert.AreEqual( enemyEnergy, enemyHero.shadowEnergy );
    }
}
