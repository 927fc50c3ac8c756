/*
 * Armor item whose ability marks one targetable ally as usedOn. GetAttackValueChange then adds 2
 * to that ally's attack until turn end, or until the ally is reset.
 */
using UnityEngine;
using System.Collections.Generic;

public class GoldLacedShieldCard : SpecificCard {
	
	ShadowEraCard usedOn;

	public GoldLacedShieldCard() : base() {}
	
	public override void Init() {
		parent.cardName = "Gold-Laced Shield";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 4;
		parent.durability = 3;
		parent.defense = 2;
		parent.usesDurability = true;
	}
	
	public override bool CanCast () {
		return true;
	}

	public override bool CanUseAbility() {
		return (GameModel.AlliesCount() >= 1);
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
			if (check.CanBeTargetedBy(parent)) {
				result.Add(check);
			}
		}
		return result;
	}
	
	public override void OnUseAbility() {
		usedOn = targets[0];
		// usedOn is assigned before UpdateAttack, so the recomputed attack already includes the +2
		// from GetAttackValueChange.
		usedOn.UpdateAttack();
		parent.DecreaseDurability();
	}
	
	public override void OnTurnEnd() {
		usedOn = null;
	}
	
	/// <summary>
	/// Gives +2 only for the usedOn ally, and 0 for every other card, including when usedOn is
	/// null.
	/// </summary>
	public override int GetAttackValueChange(ShadowEraCard card) {
		if (usedOn != card) {
			return 0;
		}
		return 2;
	}
	
	/// <summary>
	/// Drops the bonus reference when the engine resets that card.
	/// </summary>
	public override void OnCardReset (ShadowEraCard card)
	{
		if (card == usedOn) {
			usedOn = null;
		}
	}

}
