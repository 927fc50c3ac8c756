/*
 * SharpUnit test that casts Fates card 108 on a side 1 ally (card 32, held in a variable named
 * hero0) while side 0 has ally 21. It checks two allies and +1 attack on 21, then after EndTurn
 * checks one ally and 21's attack back to its earlier value.
 */
using UnityEngine;
using SharpUnit;

public class sf108_Test : SharpUnit.TestCase {
	ShadowEraCard testCard = null;
	public sf108_Test () {
	}
	
	// Use this for one-time setup each unit test
	public override void SetUp () {
		GameModel.model = new GameModel ();
		testCard = new ShadowEraCard(108, CardSet.Fates, 0); 
		GameModel.AddHand(testCard);
	}
	
	// Use this for cleanup each unit test run
	public override void TearDown () {
	}
	
	[SharpUnit.Test]
	public void TestAbilityWithAldon() {
		//Arrange
		ShadowEraCard hero0 = new ShadowEraCard(32, 1);
		GameModel.AddAlly(hero0);
		hero0.SetExhausted(false);
		
		ShadowEraCard attacker = new ShadowEraCard(21, 0);
		GameModel.AddHand(attacker);
		GameModel.Cast(attacker);
		
		// Attack is recorded before the cast so the +1 and its later removal are measured against
		// it.
		int prevAtk = attacker.attack;
		
		GameModel.Cast(testCard);
		testCard.SetTarget(hero0);
		testCard.OnCast();
		
		Assert.AreEqual(2, GameModel.AlliesCount());
		Assert.AreEqual(prevAtk+1, attacker.attack);
		
		GameModel.EndTurn();
		
		// After EndTurn the count drops from 2 to 1 and the recorded attack is restored.
		Assert.AreEqual(1, GameModel.AlliesCount());
		Assert.AreEqual(prevAtk, attacker.attack);
	}
}
