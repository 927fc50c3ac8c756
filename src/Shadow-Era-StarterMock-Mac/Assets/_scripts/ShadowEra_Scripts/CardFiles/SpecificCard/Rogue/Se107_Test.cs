/*
 * Tests the card that draws when a foe's ally or item is destroyed. Each test builds a fresh
 * GameModel, stacks a deck, casts the card from hand and then removes foe cards in different ways.
 * The hand count after each step shows whether a draw happened. The cases cover a damaged foe
 * ally, a destroyed item, a card of another type, the two trap tests, a replaced weapon and a
 * weapon worn down to zero.
 */
using SharpUnit;

 // Mystery Honeycomb
 // Artifact 4 (Uncommon, Rogue)
 // Passive: Whenever a foe ally or item is destroyed, you draw a card.

public class se107_Test : TestCase
{
    private ShadowEraCard testCard;

    private static int CARD_NUMBER = 107;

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
    public void DrawCard(  )
    {
        ShadowEraCard hero = new ShadowEraCard( 1, 0 );
        GameModel.SetHero( hero );

        ShadowEraCard enemyHero = new ShadowEraCard( 1, 1 );
        GameModel.SetHero( enemyHero );


        ShadowEraCard deckCard0 = new ShadowEraCard( 21, 0 );
        ShadowEraCard deckCard1 = new ShadowEraCard( 22, 0 );
        ShadowEraCard deckCard2 = new ShadowEraCard( 23, 0 );
        ShadowEraCard deckCard3 = new ShadowEraCard( 24, 0 );
        GameModel.AddDeck( deckCard0 );
        GameModel.AddDeck( deckCard1 );
        GameModel.AddDeck( deckCard2 );
        GameModel.AddDeck( deckCard3 );

        // Both foe cards use side 1, so OnDestroyed gets past its owner check for them.
        ShadowEraCard enemyAlly = new ShadowEraCard( 21, 1 );
        GameModel.AddAlly( enemyAlly );
        ShadowEraCard enemyArtifact = new ShadowEraCard( 161, 1 );
        GameModel.AddItem( enemyArtifact );



        // wasn't destroyed, so I don't draw a card
        GameModel.AddHand( testCard );
        // Casting goes through OnCast, which adds the card as an item before any foe card is lost.
        GameModel.Cast( testCard );
        enemyAlly.Damage( 10 );
        enemyAlly.Update( 5 );
        Assert.AreEqual( 1, GameModel.HandCount(  ) );

        // artifact is destroyed so I draw a card
        enemyArtifact.Damage( 99 );
        Assert.AreEqual( 2, GameModel.HandCount(  ) );

        // The hand holds deck cards taken from the end of the deck: deckCard3 first, then
        // deckCard2, which leaves 2 of the 4.
        Assert.True( GameModel.GetHand( 0 ) == deckCard3 );
        Assert.True( GameModel.GetHand( 1 ) == deckCard2 );

        Assert.AreEqual( 2, GameModel.DeckCount(  ) );
    }



    [Test]
    public void TestWithSupportAbility(  )
    {
        ShadowEraCard hero = new ShadowEraCard( 1, 0 );
        GameModel.SetHero( hero );

        ShadowEraCard enemyHero = new ShadowEraCard( 1, 1 );
        GameModel.SetHero( enemyHero );


        ShadowEraCard deckCard0 = new ShadowEraCard( 21, 0 );
        ShadowEraCard deckCard1 = new ShadowEraCard( 22, 0 );
        ShadowEraCard deckCard2 = new ShadowEraCard( 23, 0 );
        ShadowEraCard deckCard3 = new ShadowEraCard( 24, 0 );
        GameModel.AddDeck( deckCard0 );
        GameModel.AddDeck( deckCard1 );
        GameModel.AddDeck( deckCard2 );
        GameModel.AddDeck( deckCard3 );


        // Lay Low
        ShadowEraCard enemyArtifact = new ShadowEraCard( 108, 1 );
        GameModel.AddItem( enemyArtifact );


        // support is not an ally or item so I don't draw a card
        GameModel.AddHand( testCard );
        GameModel.Cast( testCard );
        enemyArtifact.Damage( 99 );
        // A count of 0 also confirms that casting took the card out of hand and that no other draw
        // occurred.
        Assert.AreEqual( 0, GameModel.HandCount(  ) );
    }




    [Test]
    public void TestWithDeathTrap(  )
    {
        // No heroes are set here; only the deck, the hand and the items matter.
        GameModel.AddDeck( new ShadowEraCard( 21, 0 ) );
        GameModel.AddDeck( new ShadowEraCard( 21, 0 ) );
        GameModel.AddDeck( new ShadowEraCard( 21, 0 ) );
        GameModel.AddDeck( new ShadowEraCard( 21, 0 ) );

        GameModel.AddHand( testCard );
        GameModel.Cast( testCard );

        Assert.AreEqual( 1, GameModel.ItemsCount(  ) );



        ShadowEraCard myTrap = new ShadowEraCard( 85, 1 );
        GameModel.AddItem( myTrap );

        Assert.AreEqual( 1, GameModel.EnemyItemsCount(  ) );

        ShadowEraCard ally = new ShadowEraCard( 21, 0 );
        GameModel.AddAlly( ally );

        // After the ally's Update with a large step, the asserts expect both the ally and the trap
        // in the graveyard.
        ally.Update( 20f );

        Assert.AreEqual( 0, GameModel.AlliesCount(  ) );
        Assert.AreEqual( 0, GameModel.EnemyItemsCount(  ) );

        Assert.True( GameModel.GraveyardContains( ally ) );
        Assert.True( GameModel.GraveyardContains( myTrap ) );

        // draw a card ('Mystery Honeycomb' does not work with traps)
        Assert.AreEqual( 1, GameModel.HandCount(  ) );
    }


    [Test]
    public void TestWithNetTrap(  )
    {
        GameModel.AddDeck( new ShadowEraCard( 21, 0 ) );
        GameModel.AddDeck( new ShadowEraCard( 21, 0 ) );
        GameModel.AddDeck( new ShadowEraCard( 21, 0 ) );
        GameModel.AddDeck( new ShadowEraCard( 21, 0 ) );
        GameModel.AddDeck( new ShadowEraCard( 21, 0 ) );
        GameModel.AddDeck( new ShadowEraCard( 21, 0 ) );
        GameModel.AddDeck( new ShadowEraCard( 21, 0 ) );

        GameModel.AddHand( testCard );
        GameModel.Cast( testCard );

        Assert.AreEqual( 1, GameModel.ItemsCount(  ) );



        // Same setup as the previous test, with a different foe item and a larger deck.
        ShadowEraCard myTrap = new ShadowEraCard( 89, 1 );
        GameModel.AddItem( myTrap );


        Assert.AreEqual( 1, GameModel.EnemyItemsCount(  ) );

        ShadowEraCard ally = new ShadowEraCard( 21, 0 );
        GameModel.AddAlly( ally );

        ally.Update( 20f );

        // ally is not in grave so dont draw
        Assert.AreEqual( 1, GameModel.HandCount(  ) );
    }


    [Test]
    public void TestWithReplacedWeapon(  )
    {
        GameModel.AddDeck( new ShadowEraCard( 21, 0 ) );

        GameModel.AddHand( testCard );
        GameModel.Cast( testCard );

        Assert.AreEqual( 1, GameModel.ItemsCount(  ) );



        ShadowEraCard enemyWeapon1 = new ShadowEraCard( 185, 1 );
        GameModel.AddItem( enemyWeapon1 );

        // A second weapon on the same side sends the first to the graveyard, as the next assert
        // checks.
        ShadowEraCard enemyWeapon2 = new ShadowEraCard( 185, 1 );
        GameModel.AddItem( enemyWeapon2 );


        Assert.True( GameModel.GraveyardContains( enemyWeapon1 ) );

        // enemy weapon was replaced so I didn't draw a card
        Assert.AreEqual( 1, GameModel.HandCount(  ) );
    }


    [Test]
    public void TestWithUsedWeapon(  )
    {
        GameModel.AddDeck( new ShadowEraCard( 21, 0 ) );

        GameModel.AddHand( testCard );
        GameModel.Cast( testCard );

        Assert.AreEqual( 1, GameModel.ItemsCount(  ) );



        ShadowEraCard enemyWeapon = new ShadowEraCard( 185, 1 );
        GameModel.AddItem( enemyWeapon );
        // With durability set to 1, a single DecreaseDurability call wears the weapon out and
        // sends it to the graveyard.
        enemyWeapon.durability = 1;
        enemyWeapon.DecreaseDurability(  );

        Assert.True( GameModel.GraveyardContains( enemyWeapon ) );

        Assert.AreEqual( 1, GameModel.HandCount(  ) );
    }

}
