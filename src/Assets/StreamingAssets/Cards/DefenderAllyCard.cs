/*
 * Defines an uncommon Shadow ally with cost 2, attack 2 and health 1, and gives the parent card
 * the Defender keyword.
 */
using UnityEngine;

public class DefenderAllyCard : SpecificCard {

	public DefenderAllyCard() {}

	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 2;
		parent.attack = 2;
		parent.maxHealth = 1;

		parent.keywords = KeywordAbilities.Defender;
	}
}
