/*
 * Defines a unique ally that uses shadow energy and has a 1-cost, single-target ability that deals
 * 99 damage to an attachment or a Support item. GetAbilityTargets collects the targets from both
 * sides. CanUseAbility is false when that list is empty, so the ability is only offered when
 * something can be hit.
 */
using System.Collections.Generic;

public class ErissFateweaver : SpecificCard {
	public ErissFateweaver() {}

	public override void Init() {
		parent.cardName = "Eriss Fateweaver";
		parent.rarity = RarityEnum.Epic;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 6;
		parent.attack = 5;
		parent.maxHealth = 6;
		parent.usesShadowEnergy = true;
	}

	public override bool CanCast() {
		return CanCastOnlyOneAlly();
	}

	public override int AbilityCost() {
		return 1;
	}

	public override bool CanUseAbility() {
		if(GetAbilityTargets().Count == 0) return false;
		return true;
	}

	public override int NumberOfAbilityTargets() {
		return 1;
	}

	public override List<ShadowEraCard> GetAbilityTargets() {
		// Starts from every attachment, then appends Support items the parent may target, first
		// from its own side and then from the enemy side.
		List<ShadowEraCard> toReturn = GetTargets_AllAttachments(parent);
		for(int i = 0; i < GameModel.ItemsCount(); i++) {
			ShadowEraCard item = GameModel.GetItem(i);
			if(item.CanBeTargetedBy(parent) && item.cardSubType == CardSubTypeEnum.Support) toReturn.Add(item);
		}
		for(int i = 0; i < GameModel.EnemyItemsCount(); i++) {
			ShadowEraCard item = GameModel.GetEnemyItem(i);
			if(item.CanBeTargetedBy(parent) && item.cardSubType == CardSubTypeEnum.Support) toReturn.Add(item);
		}
		return toReturn;
	}

	public override void StartTargeting() {
		MoveToCastPosition();
		MoveCameraToAll();
	}

	public override void OnUseAbility() {
		// Only targets[0] is hit, because NumberOfAbilityTargets asks for a single target.
		targets[0].Damage(99);
	}
}
