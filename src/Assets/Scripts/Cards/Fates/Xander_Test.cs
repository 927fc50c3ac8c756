/*
 * SetUp gives each test a new static GameModel and puts Fates card 70 into the hand.
 */
using UnityEngine;
using SharpUnit;

public class Xander_Test : TestCase {
	ShadowEraCard testCard;
    public Xander_Test() {}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(70, CardSet.Fates);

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
