/***********************
 * Birth Canal tests
 * 
 * 'Return all friendly dead allies to your deck.'
************************/
public class se096_Test : SharpUnit.TestCase
{
	private ShadowEraCard testCard;
	
	private static int CARD_NUMBER = 96;
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		// The card is created for side 0, the side whose graveyard and deck this test fills.
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
	}
	
	public override void TearDown()
	{
		// Called to uninitialize the test - runs after test code
	}
	
	[SharpUnit.Test]
	public void TestSetup()
	{
		SharpUnit.Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[SharpUnit.Test]
	public void ReturnDeadAlliesToDeck()
	{
		// Setup
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);

		GameModel.AddHand(testCard);

		ShadowEraCard returnCard1 = new ShadowEraCard(21, 0);
		ShadowEraCard returnCard2 = new ShadowEraCard(22, 0);

		ShadowEraCard otherCard1 = new ShadowEraCard(23, 0);
		ShadowEraCard otherCard2 = new ShadowEraCard(24, 0);
		ShadowEraCard otherCard3 = new ShadowEraCard(61, 0);
		ShadowEraCard otherCard4 = new ShadowEraCard(62, 0);

		GameModel.AddGraveyard(returnCard1);
		GameModel.AddGraveyard(returnCard2);
		GameModel.AddGraveyard(otherCard3);
		GameModel.AddGraveyard(otherCard4);

		SharpUnit.Assert.AreEqual(4, GameModel.GraveyardCount());

		GameModel.AddDeck(otherCard1);
		GameModel.AddDeck(otherCard2);

		SharpUnit.Assert.AreEqual(2, GameModel.DeckCount());

		// Run
		GameModel.Cast(testCard);
		// Update lets the resurrection effect run to completion so that its callback moves the
		// allies.
		GameModel.Update(5.0f);

		// count updated
		SharpUnit.Assert.AreEqual(4, GameModel.DeckCount());
		// Two allies leave the graveyard and the cast card joins it, so 4 - 2 + 1 = 3, while the
		// deck grows from 2 to 4.
		SharpUnit.Assert.AreEqual(3, GameModel.GraveyardCount());
		// the dead allies are at the top of the deck
		SharpUnit.Assert.AreEqual(returnCard1.cardNumber, GameModel.GetDeck(GameModel.DeckCount() - 1).cardNumber);
		SharpUnit.Assert.AreEqual(returnCard2.cardNumber, GameModel.GetDeck(GameModel.DeckCount() - 2).cardNumber);
	}
}
