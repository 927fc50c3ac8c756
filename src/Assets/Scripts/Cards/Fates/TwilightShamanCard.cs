/*
 * Defines a Twilight Tribe ally whose passive adds two health to every own-side Twilight Tribe
 * card, itself included, so its own 1 health gets +2.
 */
using UnityEngine;

public class TwilightShamanCard : SpecificCard {
	public TwilightShamanCard() {
	}
	
	public override void Init() {
		parent.cardName = "Twilight Shaman";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.TwilightTribe;
		parent.castCost = 2;
		parent.attack = 1;
		parent.maxHealth = 1;
	}
	
	public override int GetHealthValueChange(ShadowEraCard card) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return 0;
		}
		
		// Cards of the other side, or of other subtypes, get no change.
		if (card.ownerSide != parent.ownerSide) {
			return 0;
		}
		
		if (card.cardSubType != CardSubTypeEnum.TwilightTribe) {
			return 0;
		}
		
		return 2;
	}
}
