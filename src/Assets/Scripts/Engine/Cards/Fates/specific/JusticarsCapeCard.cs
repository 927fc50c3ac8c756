/*
 * Armor item with a two-step ability. First an Ability card is discarded from hand, then a Templar
 * ally is readied and its attacks become Magic type until turn end. GetAbilityTargets switches
 * lists on targets.Count, so the same method serves both steps and CanUseAbility.
 */
using UnityEngine;
using System.Collections.Generic;

public class JusticarsCapeCard : SpecificCard {
	
	ShadowEraCard usedOn;

	public JusticarsCapeCard() : base() {}
	
	public override void Init() {
		parent.cardName = "Justicar's Cape";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 3;
		parent.defense = 1;
		parent.durability = 3;
		parent.usesDurability = true;
	}
	
	public override bool CanCast () {
		return true;
	}

	public override bool CanUseAbility() {
		return (GetAbilityTargets().Count > 0);
	}
	
	public override int AbilityCost() {
		return 1;
	}
	
	public override int NumberOfAbilityTargets() {
		return 2;
	}
		
	public override void StartTargeting() {
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	
	public override List<ShadowEraCard> GetAbilityTargets() {
		List<ShadowEraCard> result = new List<ShadowEraCard>();
		// With no target chosen yet, lists Ability cards in hand. Once the discard is picked,
		// lists targetable Templar allies instead.
		if (targets.Count == 0) {
			for (int i = 0; i < GameModel.HandCount(); i++) {
				ShadowEraCard check = GameModel.GetHand(i);
				if (check.cardType == CardTypeEnum.Ability) {
					result.Add(check);
				}
			}
		} else {
			for (int i = 0; i < GameModel.AlliesCount(); i++) {
				ShadowEraCard check = GameModel.GetAlly(i);
				if (check.cardSubType == CardSubTypeEnum.Templar && check.CanBeTargetedBy(parent)) {
					result.Add(check);
				}
			}
		}
		return result;
	}
	
	public override void OnUseAbility() {
		GameModel.RemoveHand(targets[0]);
		GameModel.AddGraveyard(targets[0]);
		// The discard notification follows the move to the graveyard. The Templar part runs only
		// if a second target was picked, so a discard alone still spends durability.
		GameModel.OnDiscardFromHand(parent.ownerSide);
		if (targets.Count == 2) {
			targets[1].MakeReadied();
			usedOn = targets[1];
		}
		parent.DecreaseDurability();
		targets.Clear();
	}
	
	public override void OnTurnEnd() {
		usedOn = null;
	}
	
	public override AttackTypeEnum GetAttackTypeChange (ShadowEraCard card)
	{
		if (card != usedOn) {
			return AttackTypeEnum.None;
		}
		return AttackTypeEnum.Magic;
	}

}
