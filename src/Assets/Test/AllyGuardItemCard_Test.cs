/*
 * Tests that the item makes a friendly ally a defender, cuts a 2-damage hit to 1, and ends in the
 * graveyard after turns pass.
 */
using SharpUnit;

public class AllyGuardItemCard_Test : TestCase {

	private ShadowEraCard testCard;

	public AllyGuardItemCard_Test()
	{
	}

	public override void SetUp()
	{
		// A new GameModel per test keeps the state shared through GameModel from leaking between
		// tests.
		GameModel.model 	= new GameModel();
		testCard 			= new ShadowEraCard(32, CardSet.Prophecies, 0);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestAbility()
	{
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		ShadowEraCard card = new ShadowEraCard(21, 0);
		GameModel.AddAlly(card);
		card.Damage(2);
		Assert.AreEqual(card.maxHealth-1, card.curHealth);
		Assert.True(GameModel.CheckIsDefender(card));
		GameModel.EndTurn();
		GameModel.EndTurn();
		Assert.True(GameModel.GraveyardContains(testCard));
	}

}
