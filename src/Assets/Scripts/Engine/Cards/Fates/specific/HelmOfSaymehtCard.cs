/*
 * Armor item whose ability returns a Weapon costing 4 or less from the graveyard to play as an
 * item with durability 1. Each use spends one durability of the helm.
 */
using UnityEngine;
using System.Collections.Generic;

public class HelmOfSaymehtCard : SpecificCard {

	public HelmOfSaymehtCard() : base() {}
	
	public override void Init() {
		parent.cardName = "Helm of Saymeht";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 4;
        parent.defense = 1;
		parent.durability = 4;
		parent.usesDurability = true;
	}
	
	public override bool CanCast () {
		return true;
	}

	public override bool CanUseAbility() {
		// Usable only when GetAbilityTargets finds at least one such weapon.
		return (GetAbilityTargets().Count > 0);
	}
	
	public override int AbilityCost() {
		return 1;
	}
	
	public override int NumberOfAbilityTargets() {
		return 1;
	}
		
	public override void StartTargeting() {
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	
	public override List<ShadowEraCard> GetAbilityTargets() {
		List<ShadowEraCard> result = new List<ShadowEraCard>();
		for (int i = 0; i < GameModel.GraveyardCount(); i++) {
			ShadowEraCard check = GameModel.GetGraveyard(i);
			if (check.cardSubType == CardSubTypeEnum.Weapon && check.CanBeTargetedBy(parent) && check.castCost <= 4) {
				result.Add(check);
			}
		}
		return result;
	}
	
	public override void OnUseAbility() {
		GraveyardListDisplay.CloseGraveyard();
		// The weapon is removed from the graveyard before it is added to items. Its durability is
		// then forced to 1 and passed through UpdateDurability.
		GameModel.RemoveGraveyard(targets[0]);
		GameModel.AddItem(targets[0]);
		targets[0].durability = 1;
		targets[0].UpdateDurability();
		parent.DecreaseDurability();
	}

}
