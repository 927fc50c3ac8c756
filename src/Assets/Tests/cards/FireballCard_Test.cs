/*
 * Checks that a fireball cast on the enemy hero deals its 4 damage and sends the card to the
 * graveyard. The model and card 71 are rebuilt before each test.
 */
using SharpUnit;

public class FireballCard_Test : TestCase
{
	private ShadowEraCard testCard;
	private static int CARD_NUMBER = 71;
	
	public FireballCard_Test ()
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
	public void TargetIsDamaged()
	{
		ShadowEraCard playerHero;
		playerHero = new ShadowEraCard( 1, 0 );
		GameModel.SetHero( playerHero );
		
		ShadowEraCard otherHero;
		otherHero = new ShadowEraCard( 1, 1 );
		GameModel.SetHero( otherHero );
		
		GameModel.AddItem( testCard );
		testCard.SetTarget( otherHero );
		testCard.OnCast();
		otherHero.Update(5);
		// After Update(5) the enemy hero has gone from 30 to 26, a loss of exactly 4, and the cast
		// card is the only one in the graveyard.
		Assert.AreEqual( 26, otherHero.curHealth );
		Assert.AreEqual( 1, GameModel.GraveyardCount() );
	}
}
