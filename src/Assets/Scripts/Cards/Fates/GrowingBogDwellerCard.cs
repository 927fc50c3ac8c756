/*
 * Defines an ally whose two-cost ability damages another friendly ally and then gives itself two
 * base attack and two health.
 */
using UnityEngine;
using System.Collections.Generic;

public class GrowingBogDwellerCard : SpecificCard {
	public GrowingBogDwellerCard() {
	}
	
	public override void Init() {
		parent.cardName = "Growing Bog-Dweller";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Homunculus;
		parent.castCost = 5;
		parent.attack = 3;
		parent.maxHealth = 6;
	}
	
	// Ability:
	public override int AbilityCost() {
		return 2;
	}
	
	public override bool CanUseAbility() {
		return (GetAbilityTargets().Count > 0);
	}
	
	public override int NumberOfAbilityTargets() {
		return 1;
	}
	
	/// <summary>
	/// Offers the owner's allies from GameModel.GetAlly, except the Bog-Dweller itself and any ally
	/// that cannot be damaged. An empty list makes CanUseAbility false.
	/// </summary>
	public override List<ShadowEraCard> GetAbilityTargets() {
		List<ShadowEraCard> cards = new List<ShadowEraCard>();
		
		for (int j = 0; j < GameModel.AlliesCount(); j++) {
			ShadowEraCard card = GameModel.GetAlly(j);
			
			if (card == parent) {
				continue;
			}
			
			if (!card.CanBeDamaged()) {
				continue;
			}
			
			cards.Add(card);
		}
		
		return cards;
	}
	
	public override void OnUseAbility() {
		targets[0].Damage();
		parent.GainBaseAttack(2);
		parent.GainHealth(2);
	}
	
	/// <summary>
	/// The targets are friendly, so the camera moves to the player's side.
	/// </summary>
	public override void StartTargeting() {
		MoveCameraToPlayer();
	}
}
