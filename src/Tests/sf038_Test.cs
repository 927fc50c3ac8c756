/*
 * Tests that the Fates card numbered 38 costs 2 to summon. The cost drops to 1 once
 * ShadowEraCard(21, 1) is added as an ally.
 */
using SharpUnit;

public class sf038_Test : TestCase 
{
    private ShadowEraCard testCard;

	public sf038_Test()
	{

	}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(38, CardSet.Fates, 0);
		GameModel.AddHand(testCard);
	}

	public override void TearDown()
	{

	}

	[Test]
	public void TestAbility() {
		Assert.AreEqual(2, GameModel.GetSummoningCost(testCard));
		GameModel.AddAlly(new ShadowEraCard(21, 1));
		Assert.AreEqual(1, GameModel.GetSummoningCost(testCard));
	}
}
