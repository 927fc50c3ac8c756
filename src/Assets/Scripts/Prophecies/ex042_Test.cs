/*
 * Tests card 42 of the Prophecies set, whose behaviour matches WeaponFreezeAttachmentCard. Each
 * test gives side 0's hero (card 1) weapon 186, casts the card, and resolves it by calling
 * SetTarget and OnCast directly. It then checks whether an enemy ally hit by the hero freezes.
 */
using UnityEngine;
using SharpUnit;

public class ex042_Test : SharpUnit.TestCase {
	private ShadowEraCard testCard;

	public ex042_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(42, CardSet.Prophecies, 0);
	}
	
	public override void TearDown() {
	}

	[SharpUnit.Test]
	public void TestFrozenWhenAttackByWeapon() {
		ShadowEraCard hero0 = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero0);
		ShadowEraCard testItem = new ShadowEraCard(186, 0);	// ps165 - 42. Axe of Harpooning - Attack costs 1 more.
		GameModel.AddItem(testItem);

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		testCard.SetTarget(testItem);
		// Calling OnCast directly attaches the card to the weapon without going through the
		// targeting steps.
		testCard.OnCast();

		Assert.True(testItem.attachedCards.Contains(testCard));

		ShadowEraCard ally0 = new ShadowEraCard(21, 1);
		GameModel.AddAlly(ally0);
		int hp = ally0.curHealth;
		
		GameModel.Attack(hero0, ally0);
		// The card-21 ally survives the hit, takes the weapon's attack as damage, and gets a
		// freeze countdown of 2.
		Assert.AreEqual(hp - testItem.attack, ally0.curHealth);
		Assert.AreEqual(2f, ally0.frozenCountdown);
	}

	[SharpUnit.Test]
	public void TestWithNoDamage() {
		ShadowEraCard hero0 = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero0);
		ShadowEraCard testItem = new ShadowEraCard(186, 0);	// ps165 - 42. Axe of Harpooning - Attack costs 1 more.
		GameModel.AddItem(testItem);
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		testCard.SetTarget(testItem);
		testCard.OnCast();
		
		Assert.True(testItem.attachedCards.Contains(testCard));

		ShadowEraCard ally0 = new ShadowEraCard(43, 1);				// ps165 - 43. Watt Restorer - prevent hero from inc atk permanently
		GameModel.AddAlly(ally0);
		
		GameModel.Attack(hero0, ally0);
		// The card-43 ally takes no damage from this hit, so it stays at full health and is not
		// frozen.
		Assert.AreEqual(ally0.maxHealth, ally0.curHealth);
		Assert.AreEqual(0f, ally0.frozenCountdown);
	}
}
