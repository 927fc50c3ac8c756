/***********************
 * Ice Storm tests
 * 
 * 'Deal 2 damage to all enemy allies'
************************/
public class se094_Test : SharpUnit.TestCase
{
	private ShadowEraCard testCard;
	
	private static int CARD_NUMBER = 94;
	public override void SetUp()
	{
		// A fresh static model per test keeps allies from earlier tests out of the count.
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
	public void TestDamageEnemy()
	{
		// Setup
		ShadowEraCard enemyMinion1 = new ShadowEraCard(21, 1);
		GameModel.AddAlly(enemyMinion1);
		ShadowEraCard enemyMinion2 = new ShadowEraCard(26, 1);
		GameModel.AddAlly(enemyMinion2);

		SharpUnit.Assert.AreEqual(4, enemyMinion1.curHealth);
		SharpUnit.Assert.AreEqual(3, enemyMinion2.curHealth);

		// Run
		testCard.OnCast();

		// update to trigger damag
		enemyMinion1.Update(7.0f);
		enemyMinion2.Update(7.0f);
		// Each enemy ally loses exactly 2: 4 to 2 and 3 to 1.
		SharpUnit.Assert.AreEqual(2, enemyMinion1.curHealth);
		SharpUnit.Assert.AreEqual(1, enemyMinion2.curHealth);
	}
}
