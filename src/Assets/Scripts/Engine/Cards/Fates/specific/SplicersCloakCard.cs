/*
 * Armor item whose ability removes an Ally card in either graveyard from the game. If a Homunculus
 * ally is also chosen, that ally gets +1 base attack and +1 health. GetAbilityTargets switches on
 * targets.Count between the two graveyard lists and the owner's Homunculus allies.
 */
using UnityEngine;
using System.Collections.Generic;

public class SplicersCloakCard : SpecificCard {

	public SplicersCloakCard() : base() {}
	
	public override void Init() {
		parent.cardName = "Splicer's Cloak";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 2;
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
		targets.Clear();
		MoveCameraToAll();
	}
	
	public override List<ShadowEraCard> GetAbilityTargets() {
		List<ShadowEraCard> result = new List<ShadowEraCard>();
		if (targets.Count == 0) {
			for (int i = 0; i < GameModel.GraveyardCount(); i++) {
				ShadowEraCard check = GameModel.GetGraveyard(i);
				if (check.cardType == CardTypeEnum.Ally && check.CanBeTargetedBy(parent)) {
					result.Add(check);
				}
			}
			for (int i = 0; i < GameModel.EnemyGraveyardCount(); i++) {
				ShadowEraCard check = GameModel.GetEnemyGraveyard(i);
				if (check.cardType == CardTypeEnum.Ally && check.CanBeTargetedBy(parent)) {
					result.Add(check);
				}
			}
		} else {
			// This branch also closes the graveyard list and moves the camera to the player.
			// Calling GetAbilityTargets after the first pick therefore changes the view as a side
			// effect.
			GraveyardListDisplay.CloseGraveyard();
			MoveCameraToPlayer();
			for (int i = 0; i < GameModel.AlliesCount(); i++) {
				ShadowEraCard check = GameModel.GetAlly(i);
				if (check.cardSubType == CardSubTypeEnum.Homunculus && check.CanBeTargetedBy(parent)) {
					result.Add(check);
				}
			}
		}
		return result;
	}
	
	public override void OnUseAbility() {
		// The first pick leaves the game even without a second target, and durability is spent in
		// every case.
		if (targets.Count > 0) {
			GameModel.RemoveFromTheGame(targets[0]);
		}
		if (targets.Count == 2) {
			targets[1].GainBaseAttack(1);
			targets[1].GainHealth(1);
		}
		parent.DecreaseDurability();
	}

}
