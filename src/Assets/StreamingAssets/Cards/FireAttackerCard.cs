/*
 * Defines a rare Shadow ally with cost 5, attack 4, health 5 and a Fangs attack type.
 */
using UnityEngine;

public class FireAttackerCard : SpecificCard {

	public FireAttackerCard() {}

	public override void Init() {
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 5;
		parent.attack = 4;
		parent.maxHealth = 5;
		parent.attackType = AttackTypeEnum.Fangs;
	}
}
