/*
 * Defines a rare weapon that starts at 0 attack and gains 1 base attack whenever any ally card is
 * destroyed, on either side.
 */
using UnityEngine;

public class GainAttackOnAllyDeathWeapon : SpecificCard {
	public GainAttackOnAllyDeathWeapon() {}
	public override void Init() {
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = (UsableBy)72;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		
		parent.castCost = 5;
		parent.attack = 0;
		parent.durability = 4;
	}

	public override float AI_ActionScore() {
		return AI_ActionScoreHeroItem();
	}

	public override void OnDestroyed(ShadowEraCard card) {
		if (card.cardType != CardTypeEnum.Ally)
			return;

		// Growth stops at 5: attack 4 rises to 5, attack 5 stays. A false canGainBonus blocks any
		// gain.
		if (parent.attack < 5 && parent.canGainBonus)
			parent.GainBaseAttack(1);
	}
	
}
