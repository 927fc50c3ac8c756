using SharpUnit;

 // Lay Low
 // Ability 3 (Common, Rogue, Stealth)
 // AMBUSH - The next turn, don't discard this card after you cast it.
 // Passive: As long as this card remains on the battlefield, your allies can't attack or be targeted by enemy card abilities.
 // (The next turn they are back to normal).

public class se108_Test : TestCase
{
    private ShadowEraCard testCard;

    private static int CARD_NUMBER = 108;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard( CARD_NUMBER, 0 );
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestSetup(  )
    {
        Assert.AreEqual( CARD_NUMBER, testCard.cardNumber );
    }

    [Test]
    public void LayLow(  )
    {
        ShadowEraCard hero = new ShadowEraCard( 1, 0 );
        GameModel.SetHero( hero );

        ShadowEraCard enemyHero = new ShadowEraCard( 1, 1 );
        GameModel.SetHero( enemyHero );

        ShadowEraCard ally = new ShadowEraCard( 21, 0 );
        GameModel.AddAlly( ally );
        // Exhaustion is cleared so the baseline CanAttack is true and the later false comes only
        // from Lay Low.
        ally.SetExhausted( false );

        Assert.True( ally.CanAttack(  ) );
        // A null targeter passes the side check in CanBeTargeted, so it is treated as an enemy.
        Assert.True( ally.CanBeTargetedBy( null ) );
        Assert.True( hero.CanBeTargetedBy( null ) );

        GameModel.AddHand( testCard );
        GameModel.Cast( testCard );

        Assert.False( ally.CanAttack(  ) );
        // The hero is blocked too, because CanAttack checks only the side.
        Assert.False( hero.CanAttack(  ) );

        Assert.False( ally.CanBeTargetedBy( null ) );
        Assert.False( hero.CanBeTargetedBy( null ) );


        // Side 0 is forced back after each EndTurn. The second turn end brings the counter to 2
        // and moves Lay Low to the graveyard.
        GameModel.EndTurn(  );

        GameModel.SetCurSide( 0 );

        GameModel.EndTurn(  );

        GameModel.SetCurSide( 0 );

        Assert.AreEqual( 1, GameModel.GraveyardCount(  ) );


        // Once Lay Low is in the graveyard, the ally can attack and be targeted again.
        Assert.True( ally.CanAttack(  ) );

        Assert.True( ally.CanBeTargetedBy( null ) );
        Assert.True( hero.CanBeTargetedBy( null ) );
    }



    [Test]
    public void TestWithHero(  )
    {
        ShadowEraCard hero = new ShadowEraCard( 9, 0 );
        GameModel.SetHero( hero );

        ShadowEraCard ally_artifact = new ShadowEraCard( 184, 0 );
        GameModel.AddItem( ally_artifact );

        ShadowEraCard ally = new ShadowEraCard( 21, 0 );
        GameModel.AddAlly( ally );

        ShadowEraCard enemyAlly = new ShadowEraCard( 21, 1 );
        GameModel.AddAlly( enemyAlly );

        Assert.True( hero.CanAttack(  ) );

        GameModel.AddHand( testCard );
        GameModel.Cast( testCard );

        // The hero loses its attack as soon as Lay Low is cast.
        Assert.False( hero.CanAttack(  ) );
    }

}
