/*
 * Tests card 36 of the Prophecies set, whose behaviour matches WeaponReclaimCard. Each test casts
 * the card on side 0, raises its health to 20, ends the turn, and has side 1's hero, armed with a
 * weapon, attack it.
 */
using UnityEngine;
using SharpUnit;

public class ex036_Test : SharpUnit.TestCase {
	private ShadowEraCard testCard;

	public ex036_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(36, CardSet.Prophecies, 0);
	}
	
	public override void TearDown() {
	}

	[SharpUnit.Test]
	public void TestDefenderWhenHero() {
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		// Health is raised to 20 so that the hero's strike cannot kill the ally during the test.
		testCard.curHealth = 20;
		testCard.maxHealth = 20;
		Assert.AreEqual(1, GameModel.AlliesCount());
		
		GameModel.EndTurn();
		
		ShadowEraCard hero1 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero1);
		ShadowEraCard picklockWeapon = new ShadowEraCard(192, 1);		// ps165 - 41. Impalor's Biting Dirk - 2 less 2 more attack.
		GameModel.AddHand(picklockWeapon);
		GameModel.Cast(picklockWeapon);
		GameModel.Attack(hero1, testCard);
		hero1.Update(5);
		testCard.Update(5);

		// The hero takes the ally's attack as damage. The weapon that side 1 cast is back in side
		// 1's hand and is its only card there.
		Assert.AreEqual(hero1.maxHealth - testCard.attack, hero1.curHealth);
		Assert.AreEqual(1, GameModel.HandCount());
		Assert.True(GameModel.HandContains(picklockWeapon));
		Assert.AreEqual(testCard.maxHealth, testCard.curHealth);
		Assert.True(GameModel.AlliesContains(testCard));
	}

	[SharpUnit.Test]
	public void TestWithAmbush() {
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.curHealth = 20;
		testCard.maxHealth = 20;
		testCard.baseHealth = 20;
		Assert.AreEqual(1, GameModel.AlliesCount());

		GameModel.EndTurn();
		
		ShadowEraCard hero1 = new ShadowEraCard(17, 1);
		GameModel.SetHero(hero1);
		ShadowEraCard shadowcasterWeapon = new ShadowEraCard(115, 1);	// ps165 - 33. Shadow Caster - dismayed, +2 atk
		GameModel.AddHand(shadowcasterWeapon);
		GameModel.Cast(shadowcasterWeapon);

		GameModel.SetCurSide(1);

		// Ambush takes shadow energy from 10 to 7, and the weapon then shows 3 attack.
		hero1.SetShadowEnergy(10);											// So we can use Ambush.
		Assert.AreEqual(10, hero1.shadowEnergy);
		GameModel.Cast(hero1);												// Use Ambush
		Assert.AreEqual(7, hero1.shadowEnergy);
		Assert.AreEqual(3, shadowcasterWeapon.attack);
		GameModel.Attack(hero1, testCard);
		hero1.Update(5);
		testCard.Update(5);

		// With Ambush the hero takes no return damage and keeps its weapon in play, while the ally
		// loses the weapon's 3 attack.
		Assert.AreEqual(hero1.maxHealth, hero1.curHealth);
		Assert.True(GameModel.ItemsContains(shadowcasterWeapon));
		Assert.AreEqual(testCard.maxHealth - 3, testCard.curHealth);
	}
}
