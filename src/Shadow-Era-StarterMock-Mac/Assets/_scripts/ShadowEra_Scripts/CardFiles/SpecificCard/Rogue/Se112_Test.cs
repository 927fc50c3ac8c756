/*
 * Tests the wolf pack bonus as wolves join and die. Each added wolf raises every wolf's attack by
 * one, a non-wolf ally is left alone, and each death drops the survivors' attack by one.
 */
using SharpUnit;
using UnityEngine;

 // Pack Wolf
 // Ally 2 2 3, Valnotec, Common
 // CLAW
 // Passive: This ally has +1 attack for each OTHER Pack Wolf you control.

public class se112_Test : TestCase
{
    private ShadowEraCard testCard;

    private static int CARD_NUMBER = 112;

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
    public void PackWolf(  )
    {
        ShadowEraCard hero = new ShadowEraCard( 1, 0 );
        GameModel.SetHero( hero );

        ShadowEraCard enemyHero = new ShadowEraCard( 1, 1 );
        GameModel.SetHero( enemyHero );

        enemyHero.attack = 5; // used when one dies

        ShadowEraCard ally = new ShadowEraCard( 21, 0 );
        GameModel.AddAlly( ally );





        ShadowEraCard packWolf_0 = new ShadowEraCard( CARD_NUMBER, 0 );
        ShadowEraCard packWolf_1 = new ShadowEraCard( CARD_NUMBER, 0 );
        ShadowEraCard packWolf_2 = new ShadowEraCard( CARD_NUMBER, 0 );
        ShadowEraCard packWolf_3 = new ShadowEraCard( CARD_NUMBER, 0 );

        GameModel.AddAlly( packWolf_0 );
        // Worked values: the base is 2, so with 1, 2, 3 and 4 wolves in play each wolf has 2, 3, 4
        // and 5 attack.
        Assert.AreEqual( 2, packWolf_0.attack );

        GameModel.AddAlly( packWolf_1 );
        Assert.AreEqual( 3, packWolf_0.attack );
        Assert.AreEqual( 3, packWolf_1.attack );

        GameModel.AddAlly( packWolf_2 );
        Assert.AreEqual( 4, packWolf_0.attack );
        Assert.AreEqual( 4, packWolf_2.attack );

        GameModel.AddAlly( packWolf_3 );
        Assert.AreEqual( 5, packWolf_0.attack );
        Assert.AreEqual( 5, packWolf_3.attack );

        // The ally made from card 21 keeps its attack of 3, because GetAttackValueChange returns 0
        // for any card other than the wolf itself.
        Assert.AreEqual( 3, ally.attack ); // didn't affect the other ally



        // Damage(10) is more than the wolf's 3 health. Update lets the death finish so the ally
        // count and the OnKilled refresh show up; for example, 3 wolves left give 2 + 2 = 4.
        packWolf_0.Damage( 10 );
        packWolf_0.Update( 5 );
        Assert.AreEqual( 4, GameModel.AlliesCount(  ) );
        Assert.AreEqual( 4, packWolf_1.attack );

        packWolf_1.Damage( 10 );
        packWolf_1.Update( 5 );
        Assert.AreEqual( 3, GameModel.AlliesCount(  ) );
        Assert.AreEqual( 3, packWolf_2.attack );

        packWolf_2.Damage( 10 );
        packWolf_2.Update( 5 );
        Assert.AreEqual( 2, GameModel.AlliesCount(  ) );
        Assert.AreEqual( 2, packWolf_3.attack );
    }
}
