/*
 * Tests for the card built from id 15 of CardSet.Prophecies. TestAbility checks that its boost
 * reaches every ally on its side, including one that arrives later, and that the asserts expect it
 * gone after two EndTurn calls. The second test checks how the card takes a weapon attack. SetUp
 * replaces GameModel.model, so each test starts from a fresh game.
 */
using UnityEngine;

public class AllyAttackBoostCard_Test : SharpUnit.TestCase {
	
	private ShadowEraCard testCard;
	
	public AllyAttackBoostCard_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(15, CardSet.Prophecies, 0);
	}
	
	public override void TearDown() {
	}
	
	[SharpUnit.Test]
	public void TestAbility() {
		ShadowEraCard hero1 = new ShadowEraCard(01, 0);
		ShadowEraCard hero2 = new ShadowEraCard(09, 1);
		GameModel.SetHero(hero1);
		GameModel.SetHero(hero2);
		
		ShadowEraCard templar = new ShadowEraCard(21, 0);
		GameModel.AddAlly(templar);
		int initialAttack = templar.attack;
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		// Two Cast calls still expect only +1, because the card's bonus is a boolean flag that
		// returns 1 and cannot stack.
		GameModel.Cast(testCard);
		
		SharpUnit.Assert.AreEqual(initialAttack + 1, templar.attack);
		
		ShadowEraCard templar2 = new ShadowEraCard(21, 0);
		GameModel.AddHand(templar2);
		GameModel.Cast(templar2);
		
		// templar2 enters after the boost yet is expected to get +1. GetAttackValueChange tests
		// only the flag, the card type and the side, not when the ally arrived.
		SharpUnit.Assert.AreEqual(initialAttack + 1, templar2.attack);
		
		GameModel.EndTurn();
		
		GameModel.EndTurn();
		
		SharpUnit.Assert.AreEqual(initialAttack, templar.attack);
		SharpUnit.Assert.AreEqual(initialAttack, templar2.attack);
	}
	
	[SharpUnit.Test]
	public void TestWithDaggerOfUnmaking() {
		ShadowEraCard hero1 = new ShadowEraCard(01, 0);
		ShadowEraCard hero2 = new ShadowEraCard(09, 1);
		GameModel.SetHero(hero1);
		GameModel.SetHero(hero2);
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		ShadowEraCard weapon = new ShadowEraCard(200, 1);
		GameModel.AddItem(weapon);
		
		// Side 1 is made current so hero2, whose weapon belongs to side 1, can attack. The card
		// must stay in play with its health down by exactly the weapon's attack.
		GameModel.SetCurSide(1);
		GameModel.Attack(hero2, testCard);
		
		SharpUnit.Assert.True( GameModel.AlliesContains(testCard) );
		SharpUnit.Assert.False( GameModel.HandContains(testCard) );
		SharpUnit.Assert.AreEqual(testCard.maxHealth - weapon.attack, testCard.curHealth);
	}
	
}
