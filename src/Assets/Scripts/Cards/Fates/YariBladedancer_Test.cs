/*
 * Each test starts from a fresh static GameModel, with Fates card 67 placed in the hand by SetUp.
 */
using UnityEngine;
using SharpUnit;

public class YariBladedancer_Test : TestCase {
	ShadowEraCard testCard;
    public YariBladedancer_Test() {}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(67, CardSet.Fates);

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
