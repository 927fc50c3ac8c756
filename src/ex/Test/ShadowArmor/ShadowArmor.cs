/*
 * Checks the hero attachment whose GetDamageReduction returns the full damage, cancelling it, when
 * its hero is hit by non-combat damage during the owner's turn and outside the draw state. The
 * three tests cover a spell on each side's turn, combat damage, and damage that arrives around the
 * draw.
 */
using UnityEngine;
using SharpUnit;

public class ShadowArmor_Test : TestCase {
	const float TIME = 5f;
	ShadowEraCard testCard;
	//Test setup, this runs at the start of every test, make sure to call orignal functions where necessary.
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(82, CardSet.Prophecies);
	}
	//Test shut down, this runs at the end of every test, make sure to call original functions where necessary.
	public override void TearDown() {

	}
	[Test]
	public void TestReduced() {
		ShadowEraCard hero = new ShadowEraCard(5);
		GameModel.SetHero(hero);
		hero.shadowEnergy = 10;
		ShadowEraCard voridia = new ShadowEraCard(3,1);
		GameModel.SetHero(voridia);
		GameModel.AddDeck(new ShadowEraCard(21));
		GameModel.AddDeck(new ShadowEraCard(21,1));
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.AreEqual(1, hero.attachedCards.Count);
		ShadowEraCard air = new ShadowEraCard(78);
		GameModel.AddHand(air);
		GameModel.Cast(air);
		// On side 0's turn the reduction equals the damage, so the attached hero keeps full
		// health, while voridia, with no attachment, loses 5.
		Assert.AreEqual(hero.maxHealth, hero.curHealth);
		Assert.AreEqual(voridia.maxHealth -5, voridia.curHealth);
		// After EndTurn, CurSide no longer matches the owner, so the reduction is 0 and air2 costs
		// the hero the full 5.
		GameModel.EndTurn();
		ShadowEraCard air2 = new ShadowEraCard(78,1);
		GameModel.AddHand(air2);
		GameModel.Cast(air2);
		Assert.AreEqual(hero.maxHealth-5, hero.curHealth);
		Assert.AreEqual(voridia.maxHealth-10, voridia.curHealth);

	}

	[Test]
	public void TestWithShadowArmor() {
		ShadowEraCard hero = new ShadowEraCard(5);
		GameModel.SetHero(hero);
		hero.shadowEnergy = 5;
		ShadowEraCard voridia = new ShadowEraCard(3,1);
		GameModel.SetHero(voridia);
		ShadowEraCard ally = new ShadowEraCard(21,1);
		GameModel.AddAlly(ally);
		ally.curHealth = 1;
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.AreEqual(1, hero.attachedCards.Count);
		ShadowEraCard shadowArmor = new ShadowEraCard(178);
		GameModel.AddItem(shadowArmor);
		ShadowEraCard armor = new ShadowEraCard(183);
		GameModel.AddItem(armor);
		// Combat damage is outside the reduction because of the isCombatDamage check. The
		// assertions expect the hero at full health and shadowEnergy to rise from 5 to 6.
		GameModel.Attack(hero,ally);
		ally.Update(TIME);
		Assert.AreEqual(GameModel.CurSide(), 0);
		Assert.AreEqual(hero.maxHealth, hero.curHealth);
		Assert.AreEqual(6, hero.shadowEnergy);
	}

	[Test]
	public void TestWithDrawDamage() {
		ShadowEraCard hero = new ShadowEraCard(5);
		GameModel.SetHero(hero);
		hero.shadowEnergy = 5;
		ShadowEraCard voridia = new ShadowEraCard(3,1);
		GameModel.SetHero(voridia);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.AreEqual(1, hero.attachedCards.Count);
		GameModel.EndTurn();
		// Two EndTurn calls return play to side 0; damage taken in the draw state is not reduced,
		// so the hero is expected one below max.
		GameModel.EndTurn();
		Assert.AreEqual(hero.maxHealth-1, hero.curHealth);
	}
}
