using SharpUnit;

 // Roque's Badge
 // Artifact 3 (Common, Rogue)
 // Has 1 use ability 0: Your allies have Ambush this turn.
 // (If you place your ally on the battlefield this turn, then it can attack.)


public class se106_Test : TestCase
{
    private ShadowEraCard testCard;

    private static int CARD_NUMBER = 106;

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
    public void TestAbility(  )
    {
        // Both allies use card 21, one on each side.
        ShadowEraCard ally1 = new ShadowEraCard( 21, 0 );
        GameModel.AddAlly( ally1 );
        ShadowEraCard ally2 = new ShadowEraCard( 21, 1 );
        GameModel.AddAlly( ally2 );

        GameModel.AddItem( testCard );


        // (If you place your ally on the battlefield this turn, then it can attack.)
        GameModel.Attack( ally1, ally2 );
        // Without Ambush, ally1 loses ally2's attack in the exchange.
        Assert.AreEqual( ally1.maxHealth - ally2.attack, ally1.curHealth );
        // Health is reset so each exchange is measured from full.
        ally1.curHealth = ally1.maxHealth;
        ally2.curHealth = ally2.maxHealth;


        // Has 1 use ability 0: Your allies have Ambush this turn.
        testCard.OnUseAbility(  );

        GameModel.Attack( ally1, ally2 );
        // While the ability is active, ally1 comes out of the exchange undamaged.
        Assert.AreEqual( ally1.maxHealth, ally1.curHealth );
        ally1.curHealth = ally1.maxHealth;
        ally2.curHealth = ally2.maxHealth;


        // Two EndTurn calls pass through OnTurnEnd, which clears usedAbility, so the first
        // exchange's damage returns.
        GameModel.EndTurn(  );
        GameModel.EndTurn(  );

        GameModel.Attack( ally1, ally2 );
        Assert.AreEqual( ally1.maxHealth - ally2.attack, ally1.curHealth );
    }


    [Test]
    public void TestWithHero(  )
    {
        ShadowEraCard hero = new ShadowEraCard( 1, 0 );
        GameModel.SetHero( hero );

        GameModel.AddItem( testCard );

        ShadowEraCard ally_artifact = new ShadowEraCard( 193, 0 );
        GameModel.AddItem( ally_artifact );

        ShadowEraCard enemyAlly = new ShadowEraCard( 21, 1 );
        GameModel.AddAlly( enemyAlly );


        // Has 1 use ability 0: Your allies have Ambush this turn.
        testCard.OnUseAbility(  );

        // The hero deals the weapon's attack and still takes enemyAlly's attack, because
        // CheckHasAmbush accepts only Ally cards.
        GameModel.Attack( hero, enemyAlly );
        Assert.AreEqual( enemyAlly.maxHealth - ally_artifact.attack, enemyAlly.curHealth );
        Assert.AreEqual( hero.maxHealth - enemyAlly.attack, hero.curHealth );
    }
}
