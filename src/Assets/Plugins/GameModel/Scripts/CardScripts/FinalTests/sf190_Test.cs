/*
 * Test for card 190 of the Fates set. It places the card as an item, then casts one card that must
 * leave its attack unchanged and one that must raise it by 1, and checks that the gain survives
 * EndTurn.
 */
using UnityEngine;

using SharpUnit;

// Card Description:
// +1 ATTACK whenever you increase your maximum Mana from another source.

public class sf190_Test : TestCase {
	private ShadowEraCard testCard;
	
	public sf190_Test() {}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(190, CardSet.Fates);
	}
	public override void TearDown() {}

	[Test]
	public void TestAbility() {
		GameModel.SetHero(new ShadowEraCard(1));
		
		GameModel.AddItem(testCard);
		// The baseline is read after AddItem, and each later assertion is measured against it.
		int attack = testCard.attack;
		ShadowEraCard bloodTapper = new ShadowEraCard(21);
		GameModel.AddHand(bloodTapper);
		GameModel.Cast(bloodTapper);
		Assert.AreEqual(attack,testCard.attack);
		
		ShadowEraCard paladinOfUnaxio = new ShadowEraCard(13, CardSet.Prophecies);
		GameModel.AddHand(paladinOfUnaxio);
		GameModel.Cast(paladinOfUnaxio);
		Assert.AreEqual(attack+1,testCard.attack);
		
		GameModel.EndTurn();
		Assert.AreEqual(attack+1,testCard.attack);		
	}
}
