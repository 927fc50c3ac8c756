/*
 * Tests that the weapon's ability is blocked until the hero attacks, and that it then deals 2
 * damage to an enemy ally.
 */
using SharpUnit;

public class PriestAbilityWeapon_Test : TestCase
{
    private ShadowEraCard testCard;

    public PriestAbilityWeapon_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();

        testCard = new ShadowEraCard(149, CardSet.Prophecies);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestAbility()
    {
        ShadowEraCard owner = new ShadowEraCard( 7, 0 );
        GameModel.SetHero( owner );
        ShadowEraCard enemyHero = new ShadowEraCard( 7, 1 );
        GameModel.SetHero( enemyHero );

        ShadowEraCard target = new ShadowEraCard( 21, 1 );
        GameModel.AddAlly( target );

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        // The hero has not attacked yet this turn, so the ability is unavailable.
        Assert.False( testCard.CanUseAbility() );

        // Attacking the enemy hero meets the attacked-this-turn condition, and the enemy ally
        // meets the target condition.
        GameModel.Attack( owner, enemyHero );
        Assert.True( testCard.CanUseAbility() );

        GameModel.Cast( testCard );
        testCard.SetTarget( target );
        testCard.OnUseAbility();

        Assert.AreEqual( target.maxHealth - 2, target.curHealth );
    }
}
