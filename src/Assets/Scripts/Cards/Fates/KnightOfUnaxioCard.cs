/*
 * Defines a Templar ally with steadfast for itself whose free ability discards an Ability card
 * from hand to gain two base attack and two health.
 */
using UnityEngine;
using System.Collections.Generic;

public class KnightOfUnaxioCard : SpecificCard {
	public KnightOfUnaxioCard() {
	}
	
	public override void Init() {
		parent.cardName = "Knight of Unaxio";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Templar;
		parent.castCost = 4;
		parent.attack = 3;
		parent.maxHealth = 5;
	}
	
	public override bool CheckHasSteadfast(ShadowEraCard check) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return false;
		}
		
		if (check != parent) {
			return false;
		}
		
		return true;
	}
	
	// Ability:
	public override int AbilityCost() {
		return 0;
	}
	
	public override int NumberOfAbilityTargets() {
		return 1;
	}
	
	public override void StartTargeting() {
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	
	/// <summary>
	/// Only hand cards typed Ability are offered, so a hand with none makes CanUseAbility false.
	/// </summary>
	public override List<ShadowEraCard> GetAbilityTargets() {
		List<ShadowEraCard> cards = new List<ShadowEraCard>();
		
		for (int j = 0; j < GameModel.HandCount(); j++) {
			ShadowEraCard card = GameModel.GetHand(j);
			
			if (card.cardType == CardTypeEnum.Ability) {
				cards.Add(card);
			}
		}
		
		return cards;
	}
	
	public override bool CanUseAbility() {
		return GetAbilityTargets().Count > 0;
	}
	
	public override void OnUseAbility() {
		// The card leaves the hand and enters the graveyard before OnDiscardFromHand is raised for
		// the owner, so discard handlers run after the discard has completed.
		GameModel.RemoveHand(targets[0]);
		GameModel.AddGraveyard(targets[0]);
		GameModel.OnDiscardFromHand(parent.ownerSide);
		
		parent.GainBaseAttack(2);
		parent.GainHealth(2);
	}
}
