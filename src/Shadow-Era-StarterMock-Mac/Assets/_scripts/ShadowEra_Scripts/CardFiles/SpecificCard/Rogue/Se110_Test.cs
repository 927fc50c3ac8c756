/*
 * Tests the stealth ally that can't block. After the turn passes, the foe ally's attack targets
 * must leave it out. When it attacks that foe ally, its own health must stay full. The debug logs
 * print the stealth and passive checks and assert nothing.
 */
using SharpUnit;
using UnityEngine;

 // Nightshade Kitten
 // Ally 1 2 2, Rogue, Common
 // STEALTH - Can't block.


public class se110_Test : TestCase
{
    private ShadowEraCard testCard;

    private static int CARD_NUMBER = 110;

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
    public void Nightshade(  )
    {
        Debug.Log( "*** Nightshade Test ***" );

        ShadowEraCard hero = new ShadowEraCard( 1, 0 );
        GameModel.SetHero( hero );

        ShadowEraCard enemyHero = new ShadowEraCard( 1, 1 );
        GameModel.SetHero( enemyHero );


        ShadowEraCard enemyAlly = new ShadowEraCard( 21, 1 );
        GameModel.AddAlly( enemyAlly );
        enemyAlly.SetExhausted( false );


        GameModel.AddAlly( testCard );



        Debug.Log( "   CheckHasStealth " + GameModel.CheckHasStealth( testCard ) );
        Debug.Log( "   CheckCanUseStealth " + GameModel.CheckCanUseStealth( testCard ) );
        Debug.Log( "   CheckCanUsePassiveAbilities " + GameModel.CheckCanUsePassiveAbilities( testCard ) );



        // The targets are read only after EndTurn, so the check runs in the following turn.
        GameModel.EndTurn(  );

        var targets = GameModel.GetAttackTargets( enemyAlly, false );

        Assert.False( targets.Contains( testCard ) );

        GameModel.Attack( testCard, enemyAlly );

        Assert.AreEqual( testCard.maxHealth, testCard.curHealth );
    }
}
