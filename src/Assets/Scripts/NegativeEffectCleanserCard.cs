/*
 * Tests for the card built from id 13 of CardSet.Prophecies. Fire and Ice hits on its side should
 * lose one point, and its ability should clear negative effects from the hero or an ally. The
 * frozen-ally test shows the ability is usable only while some target has a negative effect. The
 * supernova test shows the reduction covers the own hero but not the enemy one.
 */
using UnityEngine;

public class NegativeEffectCleanserCard_Test : SharpUnit.TestCase {
	
	private ShadowEraCard testCard;
	
	public NegativeEffectCleanserCard_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(13, CardSet.Prophecies, 0);
	}
	
	public override void TearDown() {
	}
	
	[SharpUnit.Test]
	public void TestReduceFireDamage() {
		GameModel.AddAlly(testCard);
		int initialHealth = testCard.curHealth;
		
		ShadowEraCard attacker = new ShadowEraCard(21, 1);
		GameModel.AddAlly(attacker);
		attacker.attackType = AttackTypeEnum.Fire;
		
		GameModel.Attack(attacker, testCard);
		
		// The +1 is the one point GetDamageReduction removes from a Fire hit; the Ice test repeats
		// the same check.
		SharpUnit.Assert.AreEqual(initialHealth - attacker.attack + 1, testCard.curHealth);
	}

	[SharpUnit.Test]
	public void TestReduceIceDamage() {
		GameModel.AddAlly(testCard);
		int initialHealth = testCard.curHealth;
		
		ShadowEraCard attacker = new ShadowEraCard(21, 1);
		GameModel.AddAlly(attacker);
		attacker.attackType = AttackTypeEnum.Ice;
		
		GameModel.Attack(attacker, testCard);
		
		SharpUnit.Assert.AreEqual(initialHealth - attacker.attack + 1, testCard.curHealth);
	}
	
	[SharpUnit.Test]
	public void TestAbility() {
		GameModel.AddAlly(testCard);
		
		ShadowEraCard hero = new ShadowEraCard(01, 0);
		GameModel.SetHero(hero);
		hero.isPoisoned = true;
		
		testCard.SetTarget(hero);
		testCard.OnUseAbility();
		
		SharpUnit.Assert.AreEqual(false, hero.isPoisoned);
	}
	
	[SharpUnit.Test]
	public void TestWithFrozenAlly() {
		GameModel.AddAlly(testCard);
		testCard.SetExhausted(false);
		
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		// Two resources are added and mana refreshed before the ability is used; AbilityCost
		// returns 2.
		GameModel.UpdateAvailableMana();
		
		ShadowEraCard ally1 = new ShadowEraCard(21, 0);
		GameModel.AddAlly(ally1);
		
		// testCard is an ally too but has no negative effects. GetAbilityTargets is therefore
		// empty and CanUseAbility is false.
		SharpUnit.Assert.False(testCard.CanUseAbility());
		
		ally1.Freeze(2);
		
		SharpUnit.Assert.True(ally1.HasNegativeEffects());
		SharpUnit.Assert.True(testCard.CanUseAbility());
		
		GameModel.Cast(testCard);
		
		testCard.SetTarget(ally1);
		testCard.OnUseAbility();
		
		SharpUnit.Assert.False(ally1.HasNegativeEffects());
	}
	
	[SharpUnit.Test]
	public void CheckWithSupernova() {
		GameModel.AddAlly(testCard);
		
		ShadowEraCard hero = new ShadowEraCard(01, 0);
		GameModel.SetHero(hero);
		ShadowEraCard enemyHero = new ShadowEraCard(01, 1);
		GameModel.SetHero(enemyHero);
		
		ShadowEraCard supernova = new ShadowEraCard(78, 0);
		GameModel.AddHand(supernova);
		GameModel.Cast(supernova);
		
		// The own hero is expected to lose 4 and the enemy hero 5. The one-point gap matches
		// GetDamageReduction, which reduces damage only to cards on the parent's side.
		SharpUnit.Assert.AreEqual(hero.maxHealth - 4, hero.curHealth);
		SharpUnit.Assert.AreEqual(enemyHero.maxHealth - 5, enemyHero.curHealth);
	}
}
