/*
 * Tests that the hero kills card 39, an enemy ally, when the hero attacks it. When that ally
 * attacks the hero, it takes only normal return damage.
 */
using SharpUnit;

public class ExecutingWeapon_Test : TestCase
{
    private ShadowEraCard testCard;

    public ExecutingWeapon_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();

        testCard = new ShadowEraCard(146, CardSet.Prophecies);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestAbility()
    {
        ShadowEraCard owner = new ShadowEraCard( 1, 0 );
        GameModel.SetHero( owner );
        ShadowEraCard enemyHero = new ShadowEraCard( 1, 1 );
        GameModel.SetHero( enemyHero );

        ShadowEraCard bigAlly = new ShadowEraCard( 39, 1 );
        GameModel.AddAlly( bigAlly );

        GameModel.SetCurSide( 0 );
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        testCard.Update(5.0f);
        GameModel.Attack( owner, bigAlly );
        // The ally is updated after the attack, before the graveyard check.
        bigAlly.Update( 5.0f );

        Assert.True( GameModel.GraveyardContains(bigAlly) );

        bigAlly = new ShadowEraCard( 39, 1 );
        GameModel.AddAlly( bigAlly );
        // A fresh copy attacks the hero. It loses only the weapon's attack value, because the hero
        // is not the attacker.
        GameModel.Attack( bigAlly, owner );
        bigAlly.Update( 2.0f );

        Assert.AreEqual( bigAlly.maxHealth - testCard.attack, bigAlly.curHealth  );

    }
}
