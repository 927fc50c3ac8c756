/***********************
 * Tidal Wave tests
 * 
 * 'Destroy all allies on the field.'
************************/
public class se093_Test : SharpUnit.TestCase
{
	private ShadowEraCard testCard;
	
	private static int CARD_NUMBER = 93;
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

	[SharpUnit.Test]
	public void TestUse()
	{
		// Setup
		ShadowEraCard hero = new ShadowEraCard(8, 0);
		// Heroes are set for both sides because GetHero() is passed as the damage source.
		GameModel.SetHero(hero);
		ShadowEraCard enemyHero = new ShadowEraCard(8, 1);
		GameModel.SetHero(enemyHero);

		ShadowEraCard playerAlly = new ShadowEraCard(21, 0);
		GameModel.AddAlly(playerAlly);
		ShadowEraCard enemyAlly = new ShadowEraCard(21, 1);
		GameModel.AddAlly(enemyAlly);

		// The caster's own ally is destroyed along with the enemy's.
		GameModel.AddHand(testCard);

		// Run
		testCard.OnCast();
		// allies killed
		SharpUnit.Assert.AreEqual(0, playerAlly.curHealth);
		SharpUnit.Assert.AreEqual(0, enemyAlly.curHealth);

		// update to actually remove allies from queue
		playerAlly.Update(5.0f);
		// Health is 0 right after the cast, but the dead allies leave the lists only when Update
		// runs.
		enemyAlly.Update(5.0f);
		// both allies destroyed
		SharpUnit.Assert.AreEqual(0, GameModel.AlliesCount());
		SharpUnit.Assert.AreEqual(0, GameModel.EnemyAlliesCount());
	}
}
