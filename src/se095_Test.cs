/***********************
 * Vaporize tests
 * 
 * 'Destroy an enemy Item or Support Ability card in play'
************************/
public class se095_Test : SharpUnit.TestCase
{
	private ShadowEraCard testCard;
	
	private static int CARD_NUMBER = 95;
	public override void SetUp()
	{
		GameModel.model = new GameModel();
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

	public void TargetItemIsDestroyed()
	{
		// Setup
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);
		ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemyHero);

		// Owned by side 1, so it counts as an enemy item for the side 0 card.
		ShadowEraCard item = new ShadowEraCard(161, 1);
		GameModel.AddItem(item);

		// The casting card is placed among side 0's items before the cast.
		GameModel.AddItem(testCard);

		// Run
		testCard.SetTarget(item);
		testCard.OnCast();

		// update to trigger destruction
		item.Update(3);

		// card is destroyed
		SharpUnit.Assert.AreEqual(0, GameModel.EnemyItemsCount());

		// added to graveyards
		SharpUnit.Assert.AreEqual(1, GameModel.GraveyardCount());
		// One card is expected in each graveyard: the spent side 0 card and the destroyed side 1
		// item.
		SharpUnit.Assert.AreEqual(1, GameModel.EnemyGraveyardCount());
	}
}
