/*
 * Checks card 68 of the Prophecies set on hero 7 of side 0. When the hero's ability targets side
 * 1's attachment and removes it, the hero heals 3 and gains 1 shadow energy. When the ability
 * targets the ally instead, the attachment is still removed but no reward follows.
 */
using UnityEngine;
using SharpUnit;

public class ex068_Test : TestCase {
	private ShadowEraCard testCard;
	
	public ex068_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(68, CardSet.Prophecies, 0);
	}
	public override void TearDown() {
	}

	[Test]
	public void TestAbility() {
		ShadowEraCard hero = new ShadowEraCard(7, 0);
		GameModel.SetHero(hero);
		// Ten damage leaves room to see the heal, and 10 shadow energy pays for the ability.
		hero.Damage(10);
		hero.shadowEnergy = 10;
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.AreEqual(1, hero.attachedCards.Count);
		
		ShadowEraCard alA = new ShadowEraCard(21, 0);
		GameModel.AddAlly(alA);
		GameModel.SetCurSide(1);
		ShadowEraCard card1 = new ShadowEraCard(67, 1);
		GameModel.AddHand(card1);
		GameModel.Cast(card1);
		card1.SetTarget(alA);
		card1.OnCast();
		Assert.AreEqual(1, alA.attachedCards.Count);
		
		GameModel.SetCurSide(0);
		GameModel.Cast(hero);
		// Using the ability spends 4 of the 10 shadow energy, so the reward later raises it from 6
		// to 7.
		Assert.AreEqual(6, hero.shadowEnergy);
		hero.SetTarget(card1);
		hero.OnUseAbility();
		Assert.AreEqual(0, alA.attachedCards.Count);
		// For example, the hero ends at max health minus 10 plus 3.
		Assert.AreEqual(hero.maxHealth - 10 + 3, hero.curHealth);
		Assert.AreEqual(7, hero.shadowEnergy);
	}
	
	[Test]
	public void TestNotTargeted() {
		ShadowEraCard hero = new ShadowEraCard(7, 0);
		GameModel.SetHero(hero);
		hero.Damage(10);
		hero.shadowEnergy = 10;
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.AreEqual(1, hero.attachedCards.Count);
		
		ShadowEraCard alA = new ShadowEraCard(21, 0);
		GameModel.AddAlly(alA);
		GameModel.SetCurSide(1);
		ShadowEraCard card1 = new ShadowEraCard(67, 1);
		GameModel.AddHand(card1);
		GameModel.Cast(card1);
		card1.SetTarget(alA);
		card1.OnCast();
		Assert.AreEqual(1, alA.attachedCards.Count);
		
		GameModel.SetCurSide(0);
		GameModel.Cast(hero);
		hero.SetTarget(alA);
		// Here the removed attachment was never the targeted ability, so health stays at max minus
		// 10.
		hero.OnUseAbility();
		Assert.AreEqual(0, alA.attachedCards.Count);
		Assert.AreEqual(hero.maxHealth - 10, hero.curHealth);
	}
}
