/*
 * Defines a Twilight Tribe ally with steadfast that gains two attack and two health once its
 * owner's graveyard holds three or more Twilight Tribe cards.
 */
using UnityEngine;

public class TwilightWardenCard : SpecificCard {
	public TwilightWardenCard() {
	}
	
	public override void Init() {
		parent.cardName = "Twilight Warden";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.TwilightTribe;
		parent.castCost = 3;
		parent.attack = 3;
		parent.maxHealth = 3;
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
	
	public override int GetAttackValueChange(ShadowEraCard card) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return 0;
		}
		if (card != parent) {
			return 0;
		}
		// Counts Twilight Tribe cards in the owner's graveyard. With 2 such cards the change is 0,
		// and with 3 or more it is 2.
		int numTwilightTribeInGraveyard = 0;
		
		for (int i = 0; i < GameModel.GraveyardCount(parent.ownerSide); i++) {
			ShadowEraCard graveyardCard = GameModel.GetGraveyard(parent.ownerSide, i);
			
			if (graveyardCard.cardSubType == CardSubTypeEnum.TwilightTribe) {
				numTwilightTribeInGraveyard++;
			}
		}
		
		if (numTwilightTribeInGraveyard < 3) {
			return 0;
		}
		
		return 2;
	}
	
	public override int GetHealthValueChange(ShadowEraCard card) {
		// Health reuses the attack rule, so both change together. Blocked passives, another card,
		// or too few graveyard cards give 0 for both.
		return GetAttackValueChange(card);
	}
}
