/*
 * Checks that the attachment, cast on the hero, draws one card and costs the hero 1 health at turn
 * start. Each test gets a fresh GameModel and a new card built from number 70.
 */
using SharpUnit;

public class BloodFrenzyAttachment_Test : TestCase
{
	private ShadowEraCard testCard;
	private static int CARD_NUMBER = 70;
	
	public BloodFrenzyAttachment_Test ()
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
	public void BloodFrenzyEffect()
	{
		ShadowEraCard playerHero;
		playerHero = new ShadowEraCard( 1, 0 );
		GameModel.SetHero( playerHero );
		GameModel.AddItem( testCard );

		ShadowEraCard card = new ShadowEraCard( 21, 0 );
		GameModel.AddDeck( card );
		
		testCard.SetTarget( playerHero );
		testCard.OnCast();
		testCard.OnTurnStart();
		// The health assert is made after the hero has been updated.
		playerHero.Update(1);
		// The hero starts at 30, and the turn-start damage of 1 leaves 29. The single deck card
		// added earlier becomes the one card in hand.
		Assert.AreEqual( 29, playerHero.curHealth );
		Assert.AreEqual( 1, GameModel.HandCount() );
	}
}
