using UnityEngine;
using SharpUnit;

public class ex039_Test : SharpUnit.TestCase {
	private ShadowEraCard testCard;

	public ex039_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(39, CardSet.Prophecies, 0);
	}
	
	public override void TearDown() {
	}

	[SharpUnit.Test]
	public void TestUseInCombat() {
		GameModel.AddAlly(testCard);
		ShadowEraCard testAlly = new ShadowEraCard(45, 1);			// ps163 - 60. Stygg Warrior - Damage from other allies -2
		GameModel.AddAlly(testAlly);
		testAlly.maxHealth = 10;
		testAlly.curHealth = 10;
		// 10 health and 0 attack let the ally survive so the damage dealt can be measured.
		testAlly.baseAttack = 0;
		testAlly.attack = 0;
		
		GameModel.Attack(testCard, testAlly);

		testAlly.Update(5);
		testCard.Update(5);
		// Against an ally, the hit deals attack plus 2.
		Assert.AreEqual(testAlly.maxHealth - testCard.attack - 2, testAlly.curHealth);

		ShadowEraCard hero1 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero1);
		
		GameModel.Attack(testCard, hero1);

		hero1.Update(5);
		// Against a hero, the hit deals plain attack with no +2.
		Assert.AreEqual(hero1.maxHealth - testCard.attack, hero1.curHealth);
	}

	[SharpUnit.Test]
	public void TestHaste() {									// ps162 - 65. Mana Boost - Ally attached to you has haste
		ShadowEraCard attachment = new ShadowEraCard(42, 1);	// ps163 - 64. Comfortable Rocking Chair - Enemy allies exhausted
		GameModel.AddAlly(attachment);

		GameModel.SetCurSide(0);
		GameModel.AddAlly(testCard);
		// One enemy ally against this one is not strictly more, so no haste.
		Assert.True(testCard.isExhausted);
		GameModel.EndTurn();

		ShadowEraCard enemyAlly0 = new ShadowEraCard(44, 1);	// ps163 - 63. Incessant Goblins - (caster) +1 attack for each 2 power
		ShadowEraCard enemyAlly1 = new ShadowEraCard(47, 1);	// random dc challenge
		GameModel.AddAlly(enemyAlly0);
		GameModel.AddAlly(enemyAlly1);
		GameModel.EndTurn();

		ShadowEraCard testCard2 = new ShadowEraCard(39, CardSet.Prophecies, 0);
		// Three enemy allies against two here, counting the new copy, is strictly more, so the new
		// copy enters ready.
		GameModel.AddAlly(testCard2);
		Assert.False(testCard2.isExhausted);
	}

}
