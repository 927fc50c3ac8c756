/*
 * Checks the support card that adds 1 to the owner's weapon damage when that weapon strikes an
 * ally or is struck by one, and that destroys itself on its third OnTurnStart. Each test sets a
 * hero for each side, adds a weapon and an enemy ally, and casts the card on side 0. It then
 * compares the ally's health before and after GameModel.Attack.
 */
using UnityEngine;
using SharpUnit;

public class WeaponDamageBonus_Test : TestCase {
	const float TIME = 5f;
	ShadowEraCard testCard;
	//Test setup, this runs at the start of every test, make sure to call orignal functions where necessary.
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(83, CardSet.Prophecies);
	}
	//Test shut down, this runs at the end of every test, make sure to call original functions where necessary.
	public override void TearDown() {

	}
	[Test]
	public void TestHeroAdd1Damage() {
		ShadowEraCard hero = new ShadowEraCard(3);
		GameModel.SetHero(hero);
		ShadowEraCard hero2 = new ShadowEraCard(3,1);
		GameModel.SetHero(hero2);
		ShadowEraCard weapon = new ShadowEraCard(185);
		GameModel.AddItem(weapon);
		ShadowEraCard ally = new ShadowEraCard(21,1);
		GameModel.AddAlly(ally);
		ally.curHealth = 20;
		int curHealth = ally.curHealth;
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		GameModel.Update(TIME);
		// The target is an ally, so GetAttackDamageIncrease adds 1. The expected loss of 3 is the
		// weapon's 2, as seen once the bonus ends, plus 1.
		GameModel.Attack(hero,ally);
		Assert.AreEqual(curHealth - 3, ally.curHealth);
		curHealth = ally.curHealth;
		// Each pair of EndTurn calls brings play back to side 0. The assertions expect the bonus
		// to last through three attacks before turnCount reaches 3 and Damage(99) removes the
		// card.
		GameModel.EndTurn(); 
		GameModel.EndTurn();
		GameModel.Update(TIME);
		GameModel.Attack(hero,ally);
		Assert.AreEqual(curHealth - 3, ally.curHealth);
		curHealth = ally.curHealth;
		GameModel.EndTurn(); 
		GameModel.EndTurn();
		GameModel.Update(TIME);
		GameModel.Attack(hero,ally);
		Assert.AreEqual(curHealth - 3, ally.curHealth);
		curHealth = ally.curHealth;
		GameModel.EndTurn(); 
		GameModel.EndTurn();
		GameModel.Update(TIME);
		GameModel.Attack(hero,ally);
		// With the card gone no increase applies: 20 health minus three hits of 3 leaves 11, and
		// this hit of 2 leaves 9.
		Assert.AreEqual(curHealth - 2, ally.curHealth);
		curHealth = ally.curHealth;
	}

	[Test]
	public void TestWithArmoredSandworm() {
		ShadowEraCard hero = new ShadowEraCard(3);
		GameModel.SetHero(hero);
		ShadowEraCard hero2 = new ShadowEraCard(3,1);
		GameModel.SetHero(hero2);
		ShadowEraCard weapon = new ShadowEraCard(185);
		GameModel.AddItem(weapon);
		ShadowEraCard ally = new ShadowEraCard(36,1);
		GameModel.AddAlly(ally);
		ally.curHealth = 20;
		int curHealth = ally.curHealth;
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		GameModel.Update(TIME);
		GameModel.Attack(hero,ally);
		// Against this ally the same weapon plus the bonus is expected to remove only 1 health,
		// against 3 on the ally in the first test.
		Assert.AreEqual(curHealth - 1, ally.curHealth);
	}

	[Test]
	public void TestWithTeethAndSandworm() {
		ShadowEraCard hero = new ShadowEraCard(3);
		GameModel.SetHero(hero);
		ShadowEraCard hero2 = new ShadowEraCard(3,1);
		GameModel.SetHero(hero2);
		ShadowEraCard weapon = new ShadowEraCard(115);
		GameModel.AddItem(weapon);
		ShadowEraCard ally = new ShadowEraCard(36,1);
		GameModel.AddAlly(ally);
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		GameModel.Update(TIME);
		GameModel.Attack(hero,ally);
		// With this weapon the assertion expects no health lost at all, even with the card's +1
		// applied.
		Assert.AreEqual(ally.maxHealth, ally.curHealth);
	}

	[Test]
	public void TestWithTeethAndIronhideKarash() {
		ShadowEraCard hero = new ShadowEraCard(3);
		GameModel.SetHero(hero);
		ShadowEraCard hero2 = new ShadowEraCard(3,1);
		GameModel.SetHero(hero2);
		ShadowEraCard weapon = new ShadowEraCard(115);
		GameModel.AddItem(weapon);
		ShadowEraCard ally = new ShadowEraCard(18, CardSet.Prophecies,1);
		GameModel.AddAlly(ally);
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		GameModel.Update(TIME);
		GameModel.Attack(hero,ally);
		// Same expectation against a second ally: the +1 still leaves the ally at maxHealth.
		Assert.AreEqual(ally.maxHealth, ally.curHealth);
	}

}
