/*
 * Defines a cost-one ally that uses shadow energy and whose free ability lowers one enemy ally's
 * base attack by one.
 */
using UnityEngine;
using System.Collections.Generic;

public class AsceticOfAldmorCard : SpecificCard {
	public AsceticOfAldmorCard() {
	}
	
	public override void Init() {
		parent.cardName = "Ascetic of Aldmor";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.castCost = 1;
		parent.attack = 0;
		parent.maxHealth = 2;
		parent.usesShadowEnergy = true;
	}
	
	public override int AbilityCost() {
		return 0;
	}
	
	public override int NumberOfAbilityTargets() {
		return 1;
	}
	
	public override List<ShadowEraCard> GetAbilityTargets() {
		return GetTargets_EnemyAllies();
	}
	
	/// <summary>
	/// Usable only when the enemy has at least as many resources as you and an enemy ally exists.
	/// For example, an enemy with 4 against your 5 is refused.
	/// </summary>
	public override bool CanUseAbility() {
		if (GameModel.EnemyResourcesCount() < GameModel.ResourcesCount()) {
			return false;
		}
		
		return GetAbilityTargets().Count > 0;
	}
	
	public override void OnUseAbility() {
		// A target immune to shadow abilities keeps its attack. Otherwise UpdateAttack is called
		// right after the base change so the attack value is recomputed.
		if (targets[0].cardScript.IsImmuneToShadowAbilities()) {
			return;
		}
		
		targets[0].GainBaseAttack(-1);
		targets[0].UpdateAttack();
	}
}
