/*
 * SetUp replaces the shared static GameModel.model so no state carries between tests, then puts
 * Fates card 71 into the hand.
 */
using UnityEngine;
using SharpUnit;

public class AbominationFactory_Test : TestCase {
	ShadowEraCard testCard;
    public AbominationFactory_Test() {}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(71, CardSet.Fates);

		GameModel.AddHand(testCard);
	}

	public override void TearDown()
	{

	}

	[Test]
	public void TestAbility()
	{
	}
}
