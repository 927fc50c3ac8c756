using UnityEngine;
using SharpUnit;

public class FreeSummonSupport_Test : TestCase {
	ShadowEraCard testCard;
	//Test setup, this runs at the start of every test, make sure to call orignal functions where necessary.
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(88, CardSet.Prophecies);
	}
	//Test shut down, this runs at the end of every test, make sure to call original functions where necessary.
	public override void TearDown() {

	}
	[Test]
	public void TestCostReduction() {
		ShadowEraCard hero = new ShadowEraCard(1);
		GameModel.SetHero(hero);
		// Six resources minus cast cost 3 leaves 3 available mana.
		GameModel.AddResource(new ShadowEraCard(21));
		GameModel.AddResource(new ShadowEraCard(21));
		GameModel.AddResource(new ShadowEraCard(21));
		GameModel.AddResource(new ShadowEraCard(21));
		GameModel.AddResource(new ShadowEraCard(21));
		GameModel.AddResource(new ShadowEraCard(21));
		GameModel.UpdateAvailableMana();
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		GameModel.UpdateAvailableMana();
		Assert.AreEqual(3,GameModel.availableMana);
		ShadowEraCard bigAlly = new ShadowEraCard(21);
		GameModel.AddHand(bigAlly);
		ShadowEraCard smallAlly = new ShadowEraCard(49);
		GameModel.AddHand (smallAlly);
		// Only the card that passes the Valnotec and cost-3-or-less filter is offered.
		Assert.AreEqual(1, testCard.GetAbilityTargets().Count);
		Assert.True(testCard.GetAbilityTargets().Contains(smallAlly));
		Assert.False(testCard.GetAbilityTargets().Contains(bigAlly));
		GameModel.Cast(testCard);
		testCard.SetTarget(smallAlly);
		testCard.OnUseAbility();
		GameModel.UpdateAvailableMana();
		// Mana still 3 shows the summon cost nothing.
		Assert.AreEqual(3,GameModel.availableMana);
		// The summoned card is now in play as an ally.
		Assert.True(GameModel.AlliesContains(smallAlly));

	}
}
