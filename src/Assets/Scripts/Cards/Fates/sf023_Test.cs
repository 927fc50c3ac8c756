/*
 * Tests a Fates card numbered 23. It must reach the graveyard after the turn in which it enters
 * through Cast or AddAlly, and survive when placed with AddAllyWithoutSummoning. After one attack
 * it must stay unable to attack, even when another card the test treats as Twilight Tribe arrives.
 */
using UnityEngine;

using SharpUnit;

public class sf023_Test : TestCase {
	ShadowEraCard testCard;
	
	public sf023_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(23, CardSet.Fates);
		GameModel.AddHand(testCard);
	}
	
	public override void TearDown() {
	}
	
	[Test]
	public void TestDeathAtEndOfSummonedTurn() {
		GameModel.Cast(testCard);
		GameModel.EndTurn();
		
		testCard.Update(2);
		
		Assert.True(GameModel.GraveyardContains(testCard));
	}
	
	[Test]
	public void TestDeathAtEndOfSummonedTurn2() {
		GameModel.AddAlly(testCard);
		GameModel.EndTurn();
		
		testCard.Update(2);
		
		Assert.True(GameModel.GraveyardContains(testCard));
	}
	
	[Test]
	public void TestSurvivalIfNotSummoned() {
		// The card is taken out of the hand first, so it is only placed as an ally and not
		// summoned.
		GameModel.RemoveHand(testCard);
		GameModel.AddAllyWithoutSummoning(testCard);
		GameModel.EndTurn();
		
		testCard.Update(2);
		
		Assert.False(GameModel.GraveyardContains(testCard));
	}
	
	[Test]
	public void TestNoDoubleHaste() {
		GameModel.AddAlly(testCard);
		Assert.False(testCard.CanAttack());
		
		ShadowEraCard testTwilightTribe = new ShadowEraCard(13, CardSet.Fates);
		ShadowEraCard testTwilightTribe2 = new ShadowEraCard(13, CardSet.Fates);
		ShadowEraCard testTarget = new ShadowEraCard(21, CardSet.Prophecies, 1);
		ShadowEraCard testAttacker = new ShadowEraCard(21, CardSet.Prophecies, 1);
		
		// add a twilight tribe first
		GameModel.AddAlly(testTwilightTribe);
		GameModel.AddAlly(testTarget);
		GameModel.AddAlly(testAttacker);
		// One card the test treats as Twilight Tribe must be enough here for the card to attack.
		Assert.True(testCard.CanAttack());
		
		// now attack once
		GameModel.Attack(testCard, testTarget);
		
		Assert.False(testCard.CanAttack());
		
		// now add a second twilight tribe
		GameModel.AddAlly(testTwilightTribe2);
		
		// A second such card arriving after the attack must not let it attack again.
		Assert.False(testCard.CanAttack());
	}
}
