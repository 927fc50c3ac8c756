/*
 * Checks the cast-time fire damage, the fire immunity and death by freezing.
 */
using SharpUnit;

public class FireNovaCard_Test : TestCase {

	private ShadowEraCard testCard;

	public FireNovaCard_Test()
	{
	}

	public override void SetUp()
	{
		GameModel.model 	= new GameModel();
		testCard 		  	= new ShadowEraCard(28, CardSet.Prophecies, 0);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestAbility()
	{
		ShadowEraCard c1 = new ShadowEraCard(21, 0);
		GameModel.AddAlly(c1);
		ShadowEraCard enemy = new ShadowEraCard(21, 1);
		GameModel.AddAlly(enemy);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		// Both a friendly ally and an enemy ally lose 2 health from the cast.
		Assert.AreEqual(c1.maxHealth-2, c1.curHealth);
		Assert.AreEqual(enemy.maxHealth-2, enemy.curHealth);
		testCard.Damage(1, 0, null, false, false, AttackTypeEnum.Fire);
		Assert.AreEqual(testCard.maxHealth, testCard.curHealth);
		// The freeze takes effect after Update, leaving the card in the graveyard.
		testCard.Freeze(1);
		testCard.Update(2);
		Assert.True(GameModel.GraveyardContains(testCard));
	}
}
