/***********************
 * Fortuna's Crystallization tests
 * 'While equipped, reveal the enemy's hand.'
 ************************/
public class se090_Test : SharpUnit.TestCase
{
	private ShadowEraCard testCard;
	
	private static int CARD_NUMBER = 90;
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
		SharpUnit.Assert.AreEqual(false, GameModel.CanViewEnemyHand());

		GameModel.AddHand(testCard);
		// Casting puts the artifact among the items and turns on CanViewEnemyHand. The view is
		// expected to turn off only after Damage(99) and Update(2.0) remove it.
		GameModel.Cast(testCard);

		// can see the enemy's hand
		SharpUnit.Assert.AreEqual(true, GameModel.CanViewEnemyHand());

		// the card is destroyed
		testCard.Damage(99);
		// update to destroy the card
		testCard.Update(2.0f);

		// we no longer see their hand
		SharpUnit.Assert.AreEqual(false, GameModel.CanViewEnemyHand());
	}
}
