/*
 * Checks that freezing an enemy ally stops it from attacking and defending, and that it recovers
 * later. The model and card 72 are rebuilt for each test.
 */
using SharpUnit;

public class FreezeCard_Test : TestCase
{
	private ShadowEraCard testCard;
	private static int CARD_NUMBER = 72;
	
	public FreezeCard_Test ()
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
	public void TargetIsFreezed()
	{
		ShadowEraCard playerHero;
		playerHero = new ShadowEraCard( 1, 0 );
		GameModel.SetHero( playerHero );
		
		ShadowEraCard otherHero;
		otherHero = new ShadowEraCard( 1, 1 );
		GameModel.SetHero( otherHero );
		
		ShadowEraCard allyCard = new ShadowEraCard( 21, 1 );
		GameModel.AddAlly( allyCard );
		GameModel.SetCurSide(1);
		// The ally has to be made active for side 1 and not exhausted, so that the "can attack"
		// baseline asserted next is true.
		allyCard.SetExhausted(false);
		
		Assert.AreEqual( true, allyCard.CanAttack() );
		Assert.AreEqual( true, allyCard.CanDefend() );
		testCard.SetTarget( allyCard );
		testCard.OnCast();
		// Both flags read false right after OnCast, so the test expects the freeze to be in effect
		// by then.
		Assert.AreEqual( false, allyCard.CanAttack() );
		Assert.AreEqual( false, allyCard.CanDefend() );
		// Six turn ends later both abilities are back, which shows the freeze has worn off within
		// that span.
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		Assert.AreEqual( true, allyCard.CanAttack() );
		Assert.AreEqual( true, allyCard.CanDefend() );
	}
}
