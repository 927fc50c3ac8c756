/*
 * Defines a Warrior weapon that gains 1 base attack each time its own hero deals attack damage.
 */
using UnityEngine;

public class GainAttackOnHeroAttackWeapon : SpecificCard {
	public GainAttackOnHeroAttackWeapon() {}
	public override void Init() {
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Warrior;	
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		
		parent.castCost = 5;
		parent.attack = 1;
		parent.durability = 4;
	}

	public override float AI_ActionScore() {
		return AI_ActionScoreHeroItem();
	}

	public override void OnAttackDamage(ShadowEraCard attacker, ShadowEraCard target) {
		if (GameModel.GetHero(parent) != attacker)
			return;

		// This method sets no cap of its own; only canGainBonus can block the gain.
		if (parent.canGainBonus)
			parent.GainBaseAttack(1);
	}

	
}
