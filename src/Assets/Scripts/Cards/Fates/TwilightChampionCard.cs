/*
 * Defines a Twilight Tribe ally that gains one base attack and one health whenever an own-side
 * Twilight Tribe ally is destroyed while it still has health.
 */
using UnityEngine;

public class TwilightChampionCard : SpecificCard {
	public TwilightChampionCard() {
	}
	
	public override void Init() {
		parent.cardName = "Twilight Champion";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.TwilightTribe;
		parent.castCost = 4;
		parent.attack = 3;
		parent.maxHealth = 5;
	}
	
	public override void OnDestroyed(ShadowEraCard card) {
		if (!CheckCanUsePassiveAbilities(parent)) {
			return;
		}
		
		if (card.cardType != CardTypeEnum.Ally) {
			return;
		}
		
		if (card.cardSubType != CardSubTypeEnum.TwilightTribe) {
			return;
		}
		
		if (card.ownerSide != parent.ownerSide) {
			return;
		}
		
		// No gain happens once the Champion's health is at or below zero.
		if (parent.curHealth <= 0) {
			return;
		}
		
		parent.GainBaseAttack(1);
		parent.GainHealth(1);
	}
}
