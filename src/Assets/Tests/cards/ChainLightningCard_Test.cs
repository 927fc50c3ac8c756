/*
 * Checks that chain lightning hits both of two chosen targets for 3 each and ends in the
 * graveyard. The GameModel is rebuilt and card 74 is recreated before every test.
 */
using SharpUnit;

public class ChainLightningCard_Test : TestCase
{
	private ShadowEraCard testCard;
	private static int CARD_NUMBER = 74;
	
	public ChainLightningCard_Test ()
	{
	}
		
	//code to be run before each test  
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard( CARD_NUMBER, 0 );
	}
	 
	//code to be run after each test
	public override void TearDown()
	{
	}
	
	[Test ()]
	public void TestSetup()
	{
		Assert.AreEqual( CARD_NUMBER, testCard.cardNumber);
	}
	
	[Test]
	public void TargetAlliesAreDamaged()
	{
		ShadowEraCard playerHero;
		playerHero = new ShadowEraCard( 1, 0 );
		GameModel.SetHero( playerHero );
		
		ShadowEraCard otherHero;
		otherHero = new ShadowEraCard( 1, 1 );
		GameModel.SetHero( otherHero );
		
		GameModel.AddItem( testCard );
		ShadowEraCard ally = new ShadowEraCard( 21, 1 );
		GameModel.AddAlly( ally );
		// Calling SetTarget twice fills both of the card's two target slots.
		testCard.SetTarget( ally );
		testCard.SetTarget( otherHero );
		testCard.OnCast();
		ally.Update(2);
		otherHero.Update(2);
		// The hero drops from 30 to 27. The ally ends at 1, which fits 4 health minus 3. The
		// graveyard holds only the cast card.
		Assert.AreEqual( 27, otherHero.curHealth );
		Assert.AreEqual( 1, ally.curHealth );
		Assert.AreEqual( 1, GameModel.GraveyardCount() );
		
	}
}
