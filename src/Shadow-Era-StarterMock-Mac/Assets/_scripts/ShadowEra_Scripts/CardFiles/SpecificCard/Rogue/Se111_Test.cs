/*
 * Tests the attachment that disables a foe ally. TargetIsValid expects both foe allies as targets,
 * in the order they were added. TargetIsDisabled casts on one of them and checks it can neither
 * attack nor defend. It then has an own ally attack that target and fixes both resulting health
 * values.
 */
using SharpUnit;

 // Sticky Humbug
 // Attach to the foe ally for 3 cost. Attached target is Disabled.
 // (It doesn't come back until the enemy's next turn. Attached target can't attack or defend or use abilities.)

public class se111_Test : TestCase
{
    private ShadowEraCard testCard;

    private static int CARD_NUMBER = 111;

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
    public void TargetIsValid(  )
    {
        ShadowEraCard hero = new ShadowEraCard( 1, 0 );
        GameModel.SetHero( hero );

        ShadowEraCard enemyHero = new ShadowEraCard( 1, 1 );
        GameModel.SetHero( enemyHero );


        ShadowEraCard enemyAlly = new ShadowEraCard( 21, 1 );
        GameModel.AddAlly( enemyAlly );
        enemyAlly.SetExhausted( false );

        ShadowEraCard enemyAlly2 = new ShadowEraCard( 21, 1 );
        GameModel.AddAlly( enemyAlly2 );
        enemyAlly2.SetExhausted( false );


        var list = testCard.GetTargets();
        Assert.AreEqual( 2, list.Count );
        Assert.True( list[0] == enemyAlly );
        Assert.True( list[1] == enemyAlly2 );
    }


    [Test]
    public void TargetIsDisabled(  )
    {
        ShadowEraCard hero = new ShadowEraCard( 1, 0 );
        GameModel.SetHero( hero );

        ShadowEraCard enemyHero = new ShadowEraCard( 1, 1 );
        GameModel.SetHero( enemyHero );


        ShadowEraCard ally = new ShadowEraCard( 21, 0 );
        GameModel.AddAlly( ally );

        ShadowEraCard enemyAlly = new ShadowEraCard( 21, 1 );
        GameModel.AddAlly( enemyAlly );
        enemyAlly.SetExhausted( false );




        // The card is put into play and given its target before OnCast, which reads targets[0] to
        // link the attachment.
        GameModel.AddItem( testCard );
        testCard.SetTarget( enemyAlly );
        testCard.OnCast(  );

        Assert.False( enemyAlly.CanAttack(  ) );
        Assert.False( enemyAlly.CanDefend(  ) );

        // CanDefend is now false, so this attack resolves against a target that can't defend; the
        // two health asserts pin that outcome.
        GameModel.Attack( ally, enemyAlly );

        Assert.AreEqual( 1, enemyAlly.curHealth );
        Assert.AreEqual( 4, ally.curHealth );
    }
}
