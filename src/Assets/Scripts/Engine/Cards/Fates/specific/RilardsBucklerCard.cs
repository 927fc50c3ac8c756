/*
 * Armor item whose ability grants +1 base attack and +1 health to a targetable ally that
 * GameModel.CheckIsProtector accepts. Each use spends one durability.
 */
using UnityEngine;
using System.Collections.Generic;

public class RilardsBucklerCard : SpecificCard {

	public RilardsBucklerCard() : base() {}
	
	public override void Init() {
		parent.cardName = "Rilard's Buckler";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Warrior | UsableBy.Knight;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 2;
		parent.durability = 3;
		parent.defense = 1;
		parent.usesDurability = true;
	}
	
	public override bool CanCast () {
		return true;
	}

	public override bool CanUseAbility() {
		// Available only when at least one such protector ally exists.
		return (GetAbilityTargets().Count >= 1);
	}
	
	public override int AbilityCost() {
		return 1;
	}
	
	public override int NumberOfAbilityTargets() {
		return 1;
	}
		
	public override void StartTargeting() {
		targets.Clear();
		MoveCameraToPlayer();
	}
	
	public override List<ShadowEraCard> GetAbilityTargets() {
		List<ShadowEraCard> result = new List<ShadowEraCard>();
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			ShadowEraCard check = GameModel.GetAlly(i);
			if (check.CanBeTargetedBy(parent) && GameModel.CheckIsProtector(check)) {
				result.Add(check);
			}
		}
		return result;
	}
	
	public override void OnUseAbility() {
		targets[0].GainBaseAttack(1);
		targets[0].GainHealth(1);
		// Both Update calls come after both gains, so each recomputation sees the new values.
		targets[0].UpdateAttack();
		targets[0].UpdateHealth();
		parent.DecreaseDurability();
	}

}
