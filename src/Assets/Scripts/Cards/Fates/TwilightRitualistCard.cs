/*
 * Defines a Twilight Tribe ally whose two-cost ability damages an enemy-owned attachment or enemy
 * item costing three or less. It damages itself at the end of any turn in which it used the
 * ability.
 */
using UnityEngine;
using System.Collections.Generic;

public class TwilightRitualistCard : SpecificCard {
	private bool usedAbility = false;
	
	public TwilightRitualistCard() {
	}
	
	public override void Init() {
		parent.cardName = "Twilight Ritualist";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.TwilightTribe;
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 5;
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
	/// Filters like Gaderi Reaver's targets, with a cast cost cap added. For example, an enemy item
	/// costing 3 qualifies but one costing 4 does not.
	/// </summary>
	public override List<ShadowEraCard> GetAbilityTargets() {
		List<ShadowEraCard> attachedCards = GetTargets_AllAttachments(parent);
		List<ShadowEraCard> enemyTargets = new List<ShadowEraCard>();
		
		for (int i = 0; i < attachedCards.Count; i++) {
			if (attachedCards[i].ownerSide != parent.ownerSide && attachedCards[i].castCost <= 3) {
				enemyTargets.Add(attachedCards[i]);
			}
		}
		
		for (int i = 0; i < GameModel.EnemyItemsCount(); i++) {
			ShadowEraCard itemCard = GameModel.GetEnemyItem(i);
			if (itemCard.CanBeTargetedBy(parent) && itemCard.castCost <= 3) {
				enemyTargets.Add(itemCard);
			}
		}
		
		return enemyTargets;
	}
	
	public override void OnUseAbility() {
		targets[0].Damage();
		// Set after the damage so OnTurnEnd knows to damage the Ritualist, and cleared there.
		usedAbility = true;
	}
	
	public override void OnTurnEnd() {
		if (usedAbility) {
			parent.Damage();
			usedAbility = false;
		}
	}
}
