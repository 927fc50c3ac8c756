using UnityEngine;
using SharpUnit;

public class sf098_Test : SharpUnit.TestCase {
	ShadowEraCard testCard = null;
	public sf098_Test () {
	}
	
	// Use this for one-time setup each unit test
	public override void SetUp () {
		// Each test starts from a fresh model, with card 98 in side 0's hand.
		GameModel.model = new GameModel ();
		testCard = new ShadowEraCard(98, CardSet.Fates, 0); 
		GameModel.AddHand(testCard);
	}
	
	// Use this for cleanup each unit test run
	public override void TearDown () {
	}
	
	[SharpUnit.Test]
	public void TestAbility() {
	}
}
