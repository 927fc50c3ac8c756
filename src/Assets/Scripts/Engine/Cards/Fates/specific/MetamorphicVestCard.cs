/*
 * Armor item that adds 1 durability to an eligible item, both when cast and through its ability.
 * Eligible items are on either side, can be targeted, can gain a bonus, and are a Weapon, Armor,
 * or durability-using Artifact. GetAbilityTargets reuses GetTargets, so casting and the ability
 * share one target rule.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class MetamorphicVestCard : SpecificCard {

	public MetamorphicVestCard() : base() {}
	
	public override void Init() {
		parent.cardName = "Metamorphic Vest";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Priest | UsableBy.Elemental;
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
	
	public override int NumberOfTargets() {
		return 1;
	}
	
	public override int NumberOfAbilityTargets() {
		return 1;
	}
	
	public override bool CanUseAbility() {
		// Uses the cast target list, so the ability is available whenever an eligible item exists
		// on either side.
		return (GetTargets().Count > 0);
	}
	
	public override int AbilityCost() {
		return 1;
	}
	
	public override void StartTargeting() {
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	
	public override List<ShadowEraCard> GetTargets() {
		List<ShadowEraCard> result = new List<ShadowEraCard>();
		for (int i = 0; i < GameModel.ItemsCount(); i++) {
			ShadowEraCard check = GameModel.GetItem(i);
			if (check.CanBeTargetedBy(parent) && check.canGainBonus) {
				if (check.cardSubType == CardSubTypeEnum.Weapon || check.cardSubType == CardSubTypeEnum.Armor || (check.cardSubType == CardSubTypeEnum.Artifact && check.usesDurability)) {
					result.Add(check);
				}
			}
		}
		for (int i = 0; i < GameModel.EnemyItemsCount(); i++) {
			ShadowEraCard check = GameModel.GetEnemyItem(i);
			if (check.CanBeTargetedBy(parent) && check.canGainBonus) {
				if (check.cardSubType == CardSubTypeEnum.Weapon || check.cardSubType == CardSubTypeEnum.Armor || (check.cardSubType == CardSubTypeEnum.Artifact && check.usesDurability)) {
					result.Add(check);
				}
			}
		}
		return result;
	}
	
	public override List<ShadowEraCard> GetAbilityTargets () 
	{
		return GetTargets();
	}
	
	/// <summary>
	/// Example: a target at durability 2 goes to 3, while this vest loses one durability.
	/// </summary>
	public override void OnUseAbility() {
		targets[0].durability++;
		targets[0].UpdateDurability();
		parent.DecreaseDurability();
	}
	
	/// <summary>
	/// Adds the vest to the items before boosting the chosen item. The target must already be in
	/// targets[0] when OnCast runs.
	/// </summary>
	public override void OnCast() {
		GameModel.AddItem(parent);
		targets[0].durability++;
		targets[0].UpdateDurability();
	}

}
