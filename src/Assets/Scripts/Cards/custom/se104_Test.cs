/*
 * Tests card 104 as an attachment for side 0. Of two items, only one is offered as a target. Once
 * the card is attached to a weapon that was cast, a hero attack leaves the enemy hero poisoned,
 * and the hero loses 1 more health at the end of the turn.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class se104_Test : TestCase {
	private ShadowEraCard testCard;
	
	private static int CARD_NUMBER = 104;
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
	}
	
	public override void TearDown() {
	}
	
	/**
	 Test that this card defaults correctly
	 **/
	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}
	
	[Test]
	public void TargetIsValid() {
		ShadowEraCard hero1 = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero1);
		
		ShadowEraCard target1 = new ShadowEraCard(106, 0);
		GameModel.AddItem(target1);

		ShadowEraCard target2 = new ShadowEraCard(103, 0);
		GameModel.AddItem(target2);
		
		Assert.AreEqual(2, GameModel.ItemsCount());
		
		// StartTargeting clears the stored targets first. GetTargets then offers only target2, not
		// target1.
		testCard.StartTargeting();

		List<ShadowEraCard> list = testCard.GetTargets();

		Assert.AreEqual(1, list.Count);
		Assert.True(list[0] == target2);
	}

	[Test]
	public void WeaponGainsPoison() {
		ShadowEraCard hero1 = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero1);
		
		ShadowEraCard hero2 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero2);
		
		ShadowEraCard weapon = new ShadowEraCard(184, 0);
		GameModel.AddHand(weapon);
		
		GameModel.Cast(weapon);
		
		Assert.True(weapon == GameModel.GetWeapon(hero1));
		
		GameModel.AddItem(testCard);
		
		testCard.SetTarget(weapon);
		testCard.OnCast();
		
		// After the hit, hero2 is at 29 health and poisoned. EndTurn takes it to 28.
		GameModel.Attack(hero1, hero2);
		
		Assert.AreEqual(29, hero2.curHealth);
		Assert.True(hero2.isPoisoned);
		
		ShadowEraCard side2 = new ShadowEraCard(1, 1);
		GameModel.AddDeck(side2);
		
		GameModel.EndTurn();
		
		Assert.AreEqual(28, hero2.curHealth);
	}
}
