/*
 * Tests three things: the ally's attack on the enemy hero destroys the only enemy item, nothing is
 * destroyed when the attack deals no damage, and a second copy cannot be cast once one is in play.
 */
using SharpUnit;

public class ShadowRevengeAlly_Test : TestCase
{
    private ShadowEraCard testCard;

    public ShadowRevengeAlly_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();

        testCard = new ShadowEraCard(152, CardSet.Prophecies);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestAbility()
    {
		// The ally is added before the heroes are set. No SetCurSide call is made, yet the ability
		// requires the current side to be the ally's side.
		GameModel.AddAlly( testCard );

        ShadowEraCard owner = new ShadowEraCard( 18, 0 );
        GameModel.SetHero( owner );
        ShadowEraCard enemyHero = new ShadowEraCard( 1, 1 );
        GameModel.SetHero( enemyHero );

        ShadowEraCard dmgLimit = new ShadowEraCard( 63, 1 );
        // With one enemy item, any index modulo 1 is 0, so this item is the one chosen.
        GameModel.AddItem( dmgLimit );

		GameModel.Attack( testCard, enemyHero );
		dmgLimit.Update( 2.0f );

		Assert.True( GameModel.GraveyardContains( dmgLimit ));
    }

    [Test]
    public void TestWithNoDamage()
    {
		GameModel.AddAlly( testCard );

        ShadowEraCard owner = new ShadowEraCard( 18, 0 );
        GameModel.SetHero( owner );
        ShadowEraCard enemyHero = new ShadowEraCard( 1, 1 );
        GameModel.SetHero( enemyHero );

        // With card 164 as the enemy item, the test expects the attack to destroy nothing, leaving
        // the enemy graveyard empty.
        ShadowEraCard dmgLimit = new ShadowEraCard( 164, 1 );
        GameModel.AddItem( dmgLimit );

		GameModel.Attack( testCard, enemyHero );
		dmgLimit.Update( 2.0f );

		Assert.AreEqual( 0, GameModel.EnemyGraveyardCount() );
    }

    [Test]
    public void TestUnique()
    {
        // Twelve resources are added before the two copies go into the hand.
        GameModel.AddResource( new ShadowEraCard(0, 0) );
        GameModel.AddResource( new ShadowEraCard(0, 0) );
        GameModel.AddResource( new ShadowEraCard(0, 0) );
        GameModel.AddResource( new ShadowEraCard(0, 0) );
        GameModel.AddResource( new ShadowEraCard(0, 0) );
        GameModel.AddResource( new ShadowEraCard(0, 0) );
        GameModel.AddResource( new ShadowEraCard(0, 0) );
        GameModel.AddResource( new ShadowEraCard(0, 0) );
        GameModel.AddResource( new ShadowEraCard(0, 0) );
        GameModel.AddResource( new ShadowEraCard(0, 0) );
        GameModel.AddResource( new ShadowEraCard(0, 0) );
        GameModel.AddResource( new ShadowEraCard(0, 0) );

        GameModel.AddHand( testCard );
        ShadowEraCard testCard2 = new ShadowEraCard(152, CardSet.Prophecies);
        GameModel.AddHand( testCard2 );

        GameModel.GameStateActivate( GameState.GameStateType.action );
        GameModel.GetActionReadyCards();

        // Both copies are highlighted as action-ready while neither is in play.
        Assert.AreEqual( 2, GameModel.gameData.highlightedCards.Count );

        GameModel.Cast( testCard );

        GameModel.GetActionReadyCards();

        // With one copy cast, the test expects no highlighted cards. The remaining copy is blocked
        // by the one-ally limit in CanCast.
        Assert.AreEqual( 0, GameModel.gameData.highlightedCards.Count );
    }
}
