/*
 * Test case for card 202 of the Fates set: SetUp builds a fresh model and puts the card in hand,
 * and TestAbility makes no calls or assertions.
 */
using UnityEngine;

using SharpUnit;

public class sf202_Test : TestCase {
	private ShadowEraCard testCard;
	
	public sf202_Test() {}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(202,CardSet.Fates);
		GameModel.AddHand(testCard);
	}
	public override void TearDown() {}

	[Test]
	public void TestAbility() {
        
	}
}
