/*
 * Checks card 70 of the Prophecies set as a side 0 ally. Healing it also heals its hero by the
 * same amount. Its attack follows attachments added and removed by both sides.
 */
using UnityEngine;
using SharpUnit;

public class ex070_Test : TestCase {
	private ShadowEraCard testCard;
	
	public ex070_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(70, CardSet.Prophecies, 0);
	}
	public override void TearDown() {
	}
	[Test]
	public void TestHealDamage() {
		ShadowEraCard dA = new ShadowEraCard(21, 0);
		GameModel.AddDeck(dA);
		ShadowEraCard hero = new ShadowEraCard(8, 0);
		GameModel.SetHero(hero);
		GameModel.AddAlly(testCard);
		
		testCard.curHealth = 4;
		hero.curHealth = 18;
		ShadowEraCard spell = new ShadowEraCard(135, 0);
		GameModel.AddHand(spell);
		GameModel.Cast(spell);
		// The ally heals from 4 to 6 and the hero from 18 to 20, so both gain 2.
		Assert.AreEqual(6, testCard.curHealth);
		Assert.AreEqual(20, hero.curHealth);
		
		testCard.curHealth = 2;
		hero.curHealth = 17;
		hero.SetTarget(testCard);
		hero.OnUseAbility();
		testCard.Update(5);
		hero.Update(5);
		// The ally heals from 2 to 5 and the hero from 17 to 20, so both gain 3.
		Assert.AreEqual(5, testCard.curHealth);
		Assert.AreEqual(20, hero.curHealth);
	}
	[Test]
	public void TestAttachment() {
		ShadowEraCard atA = new ShadowEraCard(67, 1);
		ShadowEraCard atB = new ShadowEraCard(66, 0);
		ShadowEraCard atC = new ShadowEraCard(154, 0);
		GameModel.AddHand(atA);
		GameModel.AddHand(atB);
		GameModel.AddHand(atC);
		GameModel.SetCurSide(0);
		GameModel.AddAlly(testCard);
		Assert.AreEqual(0, testCard.attachedCards.Count);
		int baseAttack = testCard.attack;
		
		atB.SetTarget(testCard);
		atB.OnCast();
		Assert.AreEqual(1, testCard.attachedCards.Count);
		Assert.AreEqual(baseAttack + 1, testCard.attack);
		atC.SetTarget(testCard);
		atC.OnCast();
		Assert.AreEqual(2, testCard.attachedCards.Count);
		// One attachment gives base + 1, and after atC the total is base + 4.
		Assert.AreEqual(baseAttack + 4, testCard.attack);
		
		GameModel.EndTurn();
		atA.SetTarget(testCard);
		atA.OnCast();
		Assert.AreEqual(3, testCard.attachedCards.Count);
		// Side 1's card 67 drops the attack to 0 despite three attachments.
		Assert.AreEqual(0, testCard.attack);
		
		GameModel.EndTurn();
		// One attachment is gone after EndTurn, yet the attack stays 0 while atA remains.
		Assert.AreEqual(2, testCard.attachedCards.Count);
		Assert.AreEqual(0, testCard.attack);
		testCard.RemoveAttachedCard(atA, false);
		Assert.AreEqual(1, testCard.attachedCards.Count);
		// Removing atA brings the attack back to base + 1, and removing atB brings it back to
		// base.
		Assert.AreEqual(baseAttack + 1, testCard.attack);
		testCard.RemoveAttachedCard(atB, false);
		Assert.AreEqual(0, testCard.attachedCards.Count);
		Assert.AreEqual(baseAttack, testCard.attack);
	}
}
