/*
 * Armor item whose ability deals 2 Electric damage to an enemy ally. It is available only in a
 * turn where GameModel.gameData records a discard from anywhere.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShockConductorCard : SpecificCard {

	public ShockConductorCard() : base() {}
	
	public override void Init() {
		parent.cardName = "Shock Conductor";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Mage | UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 3;
		parent.durability = 4;
		parent.defense = 1;
		parent.usesDurability = true;
	}
	
	public override bool CanCast () {
		return true;
	}

	public override bool CanUseAbility() {
		// Both conditions are required: the discard flag for this turn, and at least one enemy
		// ally from GetTargets_EnemyAllies.
		if (GameModel.gameData.discardedFromAnywhereThisTurn && GetAbilityTargets().Count > 0) {
			return true;
		}
		return false;
	}
	
	public override int AbilityCost() {
		return 1;
	}
	
	public override int NumberOfAbilityTargets() {
		return 1;
	}
		
	public override void StartTargeting() {
		targets.Clear();
		MoveCameraToEnemy();
	}
	
	public override List<ShadowEraCard> GetAbilityTargets() {
		return GetTargets_EnemyAllies();
	}
	
	public override void OnUseAbility() {
		// Damage applies only with exactly one target, but targets is cleared and durability is
		// spent regardless.
		if (targets.Count == 1) {
			targets[0].Damage(2, 0.5f, parent, false, false, AttackTypeEnum.Electric);
		}
		targets.Clear();
		parent.DecreaseDurability();
	}

}
