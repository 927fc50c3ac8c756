/*
 * Armor item whose ability, once used, sets a per-turn flag that GetDamageReduction reads when the
 * engine asks how much to reduce incoming damage. The flag is cleared at the owner's turn start. A
 * SharpUnit test casts the item and checks a hero's health after another hero's ability.
 */
using UnityEngine;
using SharpUnit;

public class AuralBatteryCard : SpecificCard {

	/// <summary>
	/// Set by OnUseAbility and cleared by OnTurnStart, so the effect lasts from the ability use
	/// until the next turn start.
	/// </summary>
	bool abilityUsed;

	public AuralBatteryCard() : base() {}
	
	public override void Init() {
		parent.cardName = "Aural Battery";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 4;
		parent.durability = 4;
		parent.defense = 1;
		parent.usesDurability = true;
	}
	
	public override bool CanCast () {
		return true;
	}

	public override bool CanUseAbility() {
		return true;
	}
	
	public override int AbilityCost() {
		return 1;
	}
	
	public override int NumberOfAbilityTargets() {
		return 0;
	}
		
	public override void OnUseAbility() {
		abilityUsed = true;
		parent.DecreaseDurability();
	}
	
	public override void OnTurnStart() {
		abilityUsed = false;
	}
	
	/// <summary>
	/// Returns -1 instead of 0 only when all three hold: the ability was used this turn, the damage
	/// is not combat damage, and the checked card is on the other side from this item's owner.
	/// </summary>
	public override int GetDamageReduction (ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		if (!abilityUsed) {
			return 0;
		}
		if (isCombatDamage) {
			return 0;
		}
		if (check.ownerSide == parent.ownerSide) {
			return 0;
		}
		return -1;
	}

}



public class AuralBatteryCard_Test : TestCase {
	
	ShadowEraCard testCard;

	public AuralBatteryCard_Test() : base () {}
	
	static int CARD_NUMBER = 173;
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER, CardSet.Fates, 0);
	}
	
	public override void TearDown() {}
	
	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}
	
	[Test]
	public void TestWithBanebow() {
		ShadowEraCard banebow = new ShadowEraCard(13, 0);
		GameModel.SetHero(banebow);
		ShadowEraCard borisSkullcrusher = new ShadowEraCard(1, 1);
		GameModel.SetHero(borisSkullcrusher);
		
		GameModel.AddItem(testCard);
		GameModel.Cast(testCard);
		Assert.AreEqual(30, borisSkullcrusher.curHealth);
		
		banebow.SetTarget(borisSkullcrusher);
		banebow.OnUseAbility();
		borisSkullcrusher.Update(5);
		
		Assert.AreEqual(27, borisSkullcrusher.curHealth);
	}
	
}
