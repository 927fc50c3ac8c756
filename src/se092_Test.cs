/***********************
 * Prayer of Faith tests
 * 
 * 'Target ally gains +2 attack.'
************************/
public class se092_Test : SharpUnit.TestCase
{
	private ShadowEraCard testCard;
	
	private static int CARD_NUMBER = 92;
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
		ShadowEraCard friendlyMinion1 = new ShadowEraCard(21, 0);
		GameModel.AddAlly(friendlyMinion1);
		SharpUnit.Assert.AreEqual(3, friendlyMinion1.attack);

		// Run
		testCard.SetTarget(friendlyMinion1);
		// Card 21 starts at 3 attack, and the +2 takes it to 5.
		testCard.OnCast();

		// attached card
		SharpUnit.Assert.AreEqual(1, friendlyMinion1.attachedCards.Count);
		// and attack increased
		SharpUnit.Assert.AreEqual(5, friendlyMinion1.attack);

		// Removing the attachment alone restores 3, so attack is recomputed from the current
		// attachments.
		friendlyMinion1.RemoveAttachedCard(testCard);
		SharpUnit.Assert.AreEqual(0, friendlyMinion1.attachedCards.Count);
		SharpUnit.Assert.AreEqual(3, friendlyMinion1.attack);

	}
}
