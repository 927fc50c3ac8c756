/*
 * Defines an uncommon Shadow ally with cost 2, attack 2, health 2 and a Fangs attack type.
 */
using UnityEngine;

public class FangsAllyCard : SpecificCard {

	public FangsAllyCard() {}

	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 2;
		parent.attack = 2;
		parent.maxHealth = 2;

		parent.attackType = AttackTypeEnum.Fangs;
	}
}
