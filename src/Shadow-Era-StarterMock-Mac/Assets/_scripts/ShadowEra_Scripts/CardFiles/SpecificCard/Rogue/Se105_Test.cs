/*
 * Tests card 105, building a fresh GameModel for each test. The second constructor argument picks
 * the side: 0 for the tested player and 1 for the foe, as the enemy counts show. One test expects
 * only the foe's item among the targets, not the foe's ally. The other test casts on that item and
 * expects it gone and one resource gained.
 */
using SharpUnit;

public class se105_Test : TestCase
{
    private ShadowEraCard testCard;

    private static int CARD_NUMBER = 105;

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


        ShadowEraCard artifact = new ShadowEraCard( 106, 1 );
        GameModel.AddItem( artifact );

        ShadowEraCard ally = new ShadowEraCard( 21, 1 );
        GameModel.AddAlly( ally );


        var list = testCard.GetTargets(  );
        Assert.AreEqual( 1, list.Count );
        Assert.True( list[0] == artifact );
    }


    [Test]
    public void TargetIsDestroyed(  )
    {
        ShadowEraCard hero = new ShadowEraCard( 1, 0 );
        GameModel.SetHero( hero );

        ShadowEraCard enemyHero = new ShadowEraCard( 1, 1 );
        GameModel.SetHero( enemyHero );

        ShadowEraCard artifact = new ShadowEraCard( 106, 1 );
        GameModel.AddItem( artifact );



        // Resources start at 0, so the later count of 1 shows that the cast added exactly one.
        Assert.AreEqual( 0, GameModel.ResourcesCount() );
        Assert.AreEqual( 1, GameModel.EnemyItemsCount() );

        GameModel.AddItem( testCard );
        testCard.SetTarget( artifact );
        testCard.OnCast(  );

        Assert.AreEqual( 0, GameModel.EnemyItemsCount() );
        Assert.AreEqual( 1, GameModel.ResourcesCount() );
    }

}
