/*
 * Before each test, replaces GameModel.model with a new model and puts a Fates card numbered 15
 * into the hand.
 */
using UnityEngine;

using SharpUnit;

public class sf015_Test : TestCase {
	ShadowEraCard testCard;
	
	public sf015_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(15, CardSet.Fates);
		GameModel.AddHand(testCard);
	}
	
	public override void TearDown() {
	}
	
	[Test]
	public void TestAbility() {
	}
}
