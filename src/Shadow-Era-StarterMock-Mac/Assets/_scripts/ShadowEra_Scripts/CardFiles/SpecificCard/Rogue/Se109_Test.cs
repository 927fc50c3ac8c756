using SharpUnit;

 // Sleeper Hit
 // Ability 3 (common, rogue)
 // Disable foe ally for 1
 // (It doesn't come back until the enemy's next turn.)
 // Draw a card.

public class se109_Test : TestCase
{
    private ShadowEraCard testCard;

    private static int CARD_NUMBER = 109;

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
    public void TestUseOnAlly(  )
    {
        GameModel.AddDeck( new ShadowEraCard( 21, 0 ) );


        var enemyAlly = new ShadowEraCard( 21, 1 );
        GameModel.AddAlly( enemyAlly );
        // The ally is unexhausted so that being disabled is the only reason it is held back.
        enemyAlly.isExhausted = false;
        testCard.SetTarget( enemyAlly );


        testCard.OnCast(  );

        Assert.True( enemyAlly.IsDisabled(  ) );
        Assert.AreEqual( 1, GameModel.HandCount(  ) ); // I got a card

        // Disable(1) still holds after the first EndTurn and has cleared after the third.
        GameModel.EndTurn(  );

        Assert.True( enemyAlly.IsDisabled(  ) );

        GameModel.EndTurn(  );
        GameModel.EndTurn(  );

        Assert.False( enemyAlly.IsDisabled(  ) );
    }
}
