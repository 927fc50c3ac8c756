/*
 * Checks that combat damage is fully cancelled while direct damage still lands.
 */
using SharpUnit;

public class CombatDamageGuardCard_Test : TestCase {

	private ShadowEraCard testCard;

	public CombatDamageGuardCard_Test()
	{
	}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard		  = new ShadowEraCard(27, CardSet.Prophecies, 0);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestDamageReduction()
	{
		GameModel.AddAlly(testCard);
		ShadowEraCard c = new ShadowEraCard(21, 1);
		GameModel.AddAlly(c);

		GameModel.EndTurn();
		// c attacks after EndTurn hands the turn over; testCard keeps full health.
		GameModel.Attack(c, testCard);
		Assert.AreEqual(testCard.maxHealth, testCard.curHealth);
		testCard.Damage(1);
		// Direct Damage(1) gets no reduction and costs 1 health.
		Assert.AreEqual(testCard.maxHealth-1, testCard.curHealth);
	}
}
