/*
 * Checks that when the card kills an enemy ally by attacking, each ally on its side, itself
 * included, gains 1 health.
 */
using UnityEngine;

public class KillTrackingHealCard_Test : SharpUnit.TestCase {
	
	private ShadowEraCard testCard;
	
	public KillTrackingHealCard_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(14, CardSet.Prophecies, 0);
	}
	
	public override void TearDown() {
	}
	
	[SharpUnit.Test]
	public void TestIncreaseAllyHealth() {
		GameModel.SetHero(new ShadowEraCard(01, 0));
		GameModel.SetHero(new ShadowEraCard(01, 1));
		
		GameModel.AddAlly(testCard);
		int initialHealth = testCard.curHealth;
		
		ShadowEraCard target1 = new ShadowEraCard(21, 0);
		GameModel.AddAlly(target1);
		ShadowEraCard target2 = new ShadowEraCard(22, 0);
		GameModel.AddAlly(target2);
		
		int target1Health = target1.curHealth;
		int target2Health = target2.curHealth;
		
		ShadowEraCard enemy = new ShadowEraCard(22, 1);
		GameModel.AddAlly(enemy);
		GameModel.Attack(testCard, enemy);
		
		SharpUnit.Assert.AreEqual(0, enemy.curHealth);
		
		// The heal comes from OnDestroyed, not OnDamage, so the asserts follow Update rather than
		// coming right after the attack.
		GameModel.Update(10);
		
		SharpUnit.Assert.AreEqual(target1Health + 1, target1.curHealth);
		SharpUnit.Assert.AreEqual(target2Health + 1, target2.curHealth);
		SharpUnit.Assert.AreEqual(initialHealth + 1, testCard.curHealth);
	}
}
