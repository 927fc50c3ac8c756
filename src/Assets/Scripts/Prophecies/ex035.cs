/*
 * Tests card 35 of the Prophecies set. After it is cast, casting card 162 should cost one less.
 * Both heroes are set to card 1, and six card-21 resources give exactly 6 mana before the ability
 * is cast.
 */
using UnityEngine;
using SharpUnit;

public class ex035_Test : SharpUnit.TestCase {
	private ShadowEraCard testCard;

	public ex035_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(35, CardSet.Prophecies, 0);
	}
	
	public override void TearDown() {
	}

	[SharpUnit.Test]
	public void TestArmorCost1LessResource() {
		// Get rid of heroes.
		ShadowEraCard hero1 = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero1);
		ShadowEraCard hero2 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero2);

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		ShadowEraCard abilityCard = new ShadowEraCard(162, 0);		// ps160 - 16. Nature's Boon - Cost 1 less d6.
		GameModel.AddHand(abilityCard);
		GameModel.AddResource(new ShadowEraCard(21, 0));			// Normal ally - cost 2
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.UpdateAvailableMana();
		
		Assert.AreEqual(6, GameModel.availableMana);
		GameModel.Cast(abilityCard);
		// For example, if castCost were 4, the expected remaining mana would be 6 - 4 + 1 = 3.
		Assert.AreEqual(6 - abilityCard.castCost + 1, GameModel.availableMana);
	}
}
