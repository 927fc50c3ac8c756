/*
 * Checks that a poisoned enemy ally loses health at the end of the turn. The model and card 73 are
 * rebuilt for each test.
 */
using SharpUnit;

public class PoisonCloudCard_Test : TestCase
{
	private ShadowEraCard testCard;
	private static int CARD_NUMBER = 73;
	
	public PoisonCloudCard_Test ()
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
	public void TargetIsPoisoned()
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
		testCard.SetTarget( ally );
		testCard.OnCast();		
		GameModel.EndTurn();
		// The ally goes from 4 to 3 after a single EndTurn, so the poison deals 1 per tick.
		Assert.AreEqual( 3, ally.curHealth );
	}
}
