/*
 * Before each test, replaces GameModel.model with a new model and puts a Fates card numbered 22
 * into the hand.
 */
using UnityEngine;

using SharpUnit;

public class sf022_Test : TestCase {
	ShadowEraCard testCard;
	
	public sf022_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(22, CardSet.Fates);
		GameModel.AddHand(testCard);
	}
	
	public override void TearDown() {
	}
	
	[Test]
	public void TestAbility() {
	}
}
