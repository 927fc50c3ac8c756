/*
 * An item card that equips the hero with a claw weapon of 1 attack and a durability of 999, and
 * lets the shared hero item scoring decide when the AI plays it.
 */
using UnityEngine;

public class ClawWeaponCard : SpecificCard {
	
	public ClawWeaponCard() {}

	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		parent.castCost = 3;
		parent.attack = 1;
		parent.durability = 999;
		parent.attackType = AttackTypeEnum.Claw;
	}

	public override float AI_ActionScore() {
		return AI_ActionScoreHeroItem();
	}
}
