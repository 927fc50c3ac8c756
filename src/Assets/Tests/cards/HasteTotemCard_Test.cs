/*
 * Checks that the totem gives haste to summons while it is in play, blocks a second copy, and
 * removes itself after three turn starts. Card 77 is rebuilt on a fresh model for every test.
 */
using SharpUnit;

public class HasteTotemCard_Test : TestCase
{
	private ShadowEraCard testCard;
	private static int CARD_NUMBER = 77;
	
	public HasteTotemCard_Test ()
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
		 ShadowEraCard HandCard = new ShadowEraCard(21,0);
		 GameModel.AddHand( HandCard);
		 ShadowEraCard secondCard = new ShadowEraCard(21,0);
		 GameModel.AddHand( secondCard);
		 ShadowEraCard fullHandCard = new ShadowEraCard(77,0);
		 GameModel.AddHand( fullHandCard);
		 GameModel.AddHand( testCard );
		GameModel.availableMana = 20;	
		Assert.True( testCard.CanCast() );
		GameModel.Cast(testCard);	
		GameModel.Cast(HandCard);
		// HandCard was cast while the totem was in play, so haste leaves it not exhausted.
		Assert.False( HandCard.isExhausted );
		// fullHandCard is also built from 77, so CanCast refuses it while testCard sits among the
		// items.
		Assert.False( fullHandCard.CanCast() );
		Assert.AreEqual(1, GameModel.ItemsCount() );
		// The three calls bring the countdown to 3, and the card destroys itself, so the item
		// count falls from 1 to 0.
		testCard.OnTurnStart();
		testCard.OnTurnStart();
		testCard.OnTurnStart();
		Assert.AreEqual(0, GameModel.ItemsCount() );
		GameModel.Cast(secondCard);
		// Once the totem is gone, a newly cast card arrives exhausted.
		Assert.True( secondCard.isExhausted );
	}
}
