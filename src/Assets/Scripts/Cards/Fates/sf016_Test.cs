/*
 * Before each test, replaces GameModel.model with a new model and puts a Fates card numbered 16
 * into the hand.
 */
using UnityEngine;

using SharpUnit;

public class sf016_Test : TestCase {
	ShadowEraCard testCard;
	
	public sf016_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(16, CardSet.Fates);
		GameModel.AddHand(testCard);
	}
	
	public override void TearDown() {
	}
	
	[Test]
	public void TestAbility() {
	}
}
