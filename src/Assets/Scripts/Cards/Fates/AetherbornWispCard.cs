/*
 * Defines an ally that grows by one base attack and one health each time a card is discarded from
 * hand.
 */
using UnityEngine;

public class AetherbornWispCard : SpecificCard {
	public AetherbornWispCard() {
	}
	
	public override void Init() {
		parent.cardName = "Aetherborn Wisp";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Homunculus;
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 4;
	}
	
	public override void OnDiscardFromHand(int side) {
		// Skips the growth while passive abilities are blocked. The side argument is never
		// examined.
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return;
		}
		
		parent.GainBaseAttack(1);
		parent.GainHealth(1);
	}
}
