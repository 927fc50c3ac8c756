/*
 * Before each test, replaces GameModel.model with a new model and puts a Fates card numbered 13
 * into the hand.
 */
using UnityEngine;

using SharpUnit;

public class sf013_Test : TestCase {
	ShadowEraCard testCard;
	
	public sf013_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(13, CardSet.Fates);
		GameModel.AddHand(testCard);
	}
	
	public override void TearDown() {
	}
	
	[Test]
	public void TestAbility() {
	}
}
