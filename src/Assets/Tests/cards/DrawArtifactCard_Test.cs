/*
 * Tests the artifact's draw ability against the hand limit and against an empty deck. Each test
 * starts from a fresh GameModel and a new card built from 76.
 */
using SharpUnit;

public class DrawArtifactCard_Test : TestCase
{
	private ShadowEraCard testCard;
	private static int CARD_NUMBER = 76;
	
	public DrawArtifactCard_Test ()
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
	public void TestUseAbility()
	{
		GameModel.AddDeck( new ShadowEraCard(76,0) );
		GameModel.AddDeck( new ShadowEraCard(76,0) );
		GameModel.AddDeck( new ShadowEraCard(76,0) );
		GameModel.AddDeck( new ShadowEraCard(76,0) );
		GameModel.AddDeck( new ShadowEraCard(76,0) );
		GameModel.AddDeck( new ShadowEraCard(76,0) );
		GameModel.AddDeck( new ShadowEraCard(76,0) );
		GameModel.AddDeck( new ShadowEraCard(76,0) );
		GameModel.AddDeck( new ShadowEraCard(76,0) );
		GameModel.Draw(GameModel.CurSide());
		GameModel.Draw(GameModel.CurSide());
		GameModel.Draw(GameModel.CurSide());
		GameModel.Draw(GameModel.CurSide());
		// After five draws the hand holds 5 cards. Adding testCard makes 6, and removing it after
		// the cast returns the hand to 5.
		GameModel.Draw(GameModel.CurSide());
		
		GameModel.AddHand( testCard );
		GameModel.availableMana = 5;
		Assert.True( testCard.CanCast() );
		testCard.OnCast();
		GameModel.RemoveHand( testCard );
		// At 5 cards the ability is usable. Each use draws one card, and
		// SetAbilityExhausted(false) resets the card so it can be used again in the same test.
		Assert.True( testCard.CanUseAbility() );
		testCard.OnUseAbility();
		testCard.SetAbilityExhausted( false );
		// Another 76 in hand cannot be cast while testCard is in play as an item.
		Assert.False( GameModel.GetHand(1).CanCast() );
		Assert.True( testCard.CanUseAbility() );
		testCard.OnUseAbility();
		testCard.SetAbilityExhausted( false );
		// The hand has grown from 5 to 7 through two uses, and the ability is now refused. The
		// limit therefore sits at 7: 6 passes the check and 7 does not.
		Assert.False( testCard.CanUseAbility() );
	}
	
	[Test]
	public void TestWithEmptyDeck()
	{
		ShadowEraCard playerHero;
		playerHero = new ShadowEraCard( 1, 0 );
		GameModel.SetHero( playerHero );
				
		GameModel.AddDeck( new ShadowEraCard( 76,0 ) );
		
		GameModel.Draw(GameModel.CurSide());
		
		GameModel.AddHand( testCard );
		GameModel.availableMana = 5;
		Assert.True( testCard.CanCast() );
		testCard.OnCast();
		GameModel.RemoveHand( testCard );
		// The hero starts at 30 before the ability is used.
		Assert.AreEqual( 30, playerHero.curHealth );
		Assert.True( testCard.CanUseAbility() );
		testCard.OnUseAbility();
		// Drawing from the emptied deck costs the hero 1 health and adds no card, so the hand
		// stays at 1.
		Assert.AreEqual( 29, playerHero.curHealth );
		Assert.AreEqual( 1, GameModel.HandCount() );
	}
}
