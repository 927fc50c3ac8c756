/*
 * Tests card 37 of the Prophecies set, whose behaviour matches HeroReadyAbilityCard. Each test
 * casts card 185 for side 0 and places enemy allies. Side 0's hero then kills one of them in
 * combat, which should make the card castable.
 */
using UnityEngine;
using SharpUnit;

public class ex037_Test : SharpUnit.TestCase {
	private ShadowEraCard testCard;

	public ex037_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(37, CardSet.Prophecies, 0);
	}
	
	public override void TearDown() {
	}

	[SharpUnit.Test]
	public void TestUse() {
		ShadowEraCard hero0 = new ShadowEraCard(3, 0);
		GameModel.SetHero(hero0);

		ShadowEraCard evokerAbility = new ShadowEraCard(185, 0);		// ps161 - 21. Gein's Blizzard - freeze 1d6
		GameModel.AddHand(evokerAbility);
		GameModel.Cast(evokerAbility);

		ShadowEraCard ally0 = new ShadowEraCard(47, 1);					// Default challenge: Orb of Destruction - banish n-cost
		ShadowEraCard ally1 = new ShadowEraCard(47, 1);
		ShadowEraCard ally2 = new ShadowEraCard(47, 1);
		GameModel.AddAlly(ally0);
		GameModel.AddAlly(ally1);
		GameModel.AddAlly(ally2);

		GameModel.SetCurSide(0);

		GameModel.AddHand(testCard);
		// No ally has been killed yet, so the combat flag is false and the card cannot be cast.
		Assert.False(testCard.CanCast());
		Assert.AreEqual(0, GameModel.EnemyGraveyardCount());
		GameModel.Attack(hero0, ally0);

		hero0.Update(5);
		ally0.Update(5);
		// Update(5) lets the combat finish, so the killed ally is in the enemy graveyard.
		Assert.AreEqual(1, GameModel.EnemyGraveyardCount());
		Assert.True(GameModel.GraveyardContains(ally0));
		Assert.True(testCard.CanCast());
		// The attack exhausted the hero, and casting the card should clear that.
		Assert.True(hero0.isExhausted);

		GameModel.Cast(testCard);
		Assert.False(hero0.isExhausted);
	}

	[SharpUnit.Test]
	public void TestWithLogansAbility() {
		ShadowEraCard hero0 = new ShadowEraCard(12, 0);
		GameModel.SetHero(hero0);

		ShadowEraCard evokerAbility = new ShadowEraCard(185, 0);		// ps161 - 21. Gein's Blizzard - freeze 1d6
		GameModel.AddHand(evokerAbility);
		GameModel.Cast(evokerAbility);
		// Hero 12 uses its own ability before the attack, and the kill should still enable the
		// card.
		GameModel.Cast(hero0);

		ShadowEraCard ally0 = new ShadowEraCard(21, 1);					// ps164 - 21. Gem Golem - destroy at EOT.
		GameModel.AddAlly(ally0);

		GameModel.SetCurSide(0);

		GameModel.AddHand(testCard);
		Assert.False(testCard.CanCast());
		Assert.AreEqual(0, GameModel.EnemyGraveyardCount());
		GameModel.Attack(hero0, ally0);

		hero0.Update(5);
		ally0.Update(5);
		Assert.AreEqual(1, GameModel.EnemyGraveyardCount());
		Assert.True(GameModel.GraveyardContains(ally0));
		Assert.True(testCard.CanCast());
	}
}
