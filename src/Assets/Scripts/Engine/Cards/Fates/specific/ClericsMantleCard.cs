/*
 * Armor item whose ability clears negative effects from a chosen Ravager ally and remembers that
 * ally. If the item or ability card last recorded by OnTargeted is destroyed later that turn, the
 * remembered ally attacks the opposing hero. OnTargeted, OnDestroyed, OnTurnEnd and OnCardReset
 * share the three reference fields, and OnTurnEnd clears all of them.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClericsMantleCard : SpecificCard {
	
	ShadowEraCard usedOn;
	ShadowEraCard lastTargetedItemOrAbility;
	ShadowEraCard lastTargeter;

	public ClericsMantleCard() : base() {}
	
	public override void Init() {
		parent.cardName = "Cleric's Mantle";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Neutral;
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
		// Only checks that an ally exists. GetAbilityTargets narrows the choice to Ravagers, so
		// its list can still be empty.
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
			if (check.cardSubType == CardSubTypeEnum.Ravager) {
				result.Add(check);
			}
		}
		return result;
	}
	
	public override void OnUseAbility() {
		usedOn = targets[0];
		usedOn.RemoveNegativeEffects();
		parent.DecreaseDurability();
	}
	
	/// <summary>
	/// Records the pair when the target is an Item or Ability. Any other target clears the record,
	/// unless it comes from the targeter already recorded.
	/// </summary>
	public override void OnTargeted (ShadowEraCard targeter, ShadowEraCard target)
	{
		if (target.cardType == CardTypeEnum.Item || target.cardType == CardTypeEnum.Ability) {
			lastTargetedItemOrAbility = target;
			lastTargeter = targeter;
		} else if (lastTargeter != targeter) {
			lastTargetedItemOrAbility = null;
			lastTargeter = null;
		}
	}
	
	public override void OnTurnEnd() {
		lastTargetedItemOrAbility = null;
		lastTargeter = null;
		usedOn = null;
	}
	
	public override void OnDestroyed (ShadowEraCard card)
	{
		if (card.cardType != CardTypeEnum.Item && card.cardType != CardTypeEnum.Ability) {
			return;
		}
		if (lastTargetedItemOrAbility != card) {
			return;
		}
		// Attacks only if the ally is still set, in play, alive and able to attack. 1 - ownerSide
		// picks the opposing hero, e.g. owner side 0 gives hero 1.
		if (usedOn != null && GameModel.StillInPlayAndAlive(usedOn) && usedOn.CanAttack(false)) {
			GameModel.Attack(usedOn, GameModel.GetHero(1 - parent.ownerSide), false);
		}
	}
	
	public override void OnCardReset (ShadowEraCard card)
	{
		if (card == usedOn) {
			usedOn = null;
		}
	}

}
