/*
 * Tests the +1 damage against an ally and the +1 summoning cost on both sides. SetUp replaces the
 * shared GameModel.model before each test, so no state carries over between tests.
 */
using SharpUnit;

public class AllyBonusWeapon_Test : TestCase
{
    private ShadowEraCard testCard;

    public AllyBonusWeapon_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();

        testCard = new ShadowEraCard(144, CardSet.Prophecies);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestAbility()
    {
        ShadowEraCard owner = new ShadowEraCard( 4, 0 );
        GameModel.SetHero( owner );
        ShadowEraCard target = new ShadowEraCard( 21, 1 );
        GameModel.AddAlly( target );

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        GameModel.Attack( owner, target );
        // The expected health is max health, minus the weapon attack, minus the +1 bonus for
        // hitting an ally.
        Assert.AreEqual( target.maxHealth - testCard.attack - 1, target.curHealth );

        ShadowEraCard ownerSide = new ShadowEraCard( 21, 0 );
        GameModel.AddHand( ownerSide );
        int costOwnerside = ownerSide.castCost;

        ShadowEraCard enemySide = new ShadowEraCard( 21, 1 );
        GameModel.AddHand( enemySide );
        int costEnemySide = enemySide.castCost;

        // An own-side ally and an enemy-side ally both get +1, matching the unconditional cost
        // hook.
        Assert.AreEqual( costOwnerside + 1, GameModel.GetSummoningCost( ownerSide ) );
        Assert.AreEqual( costEnemySide + 1, GameModel.GetSummoningCost( enemySide ) );
    }
}
