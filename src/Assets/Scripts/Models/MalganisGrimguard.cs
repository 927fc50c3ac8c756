/*
 * Defines a Hunter bow weapon that heals its hero by 3 when that hero's damage, during combat, is
 * enough to kill an enemy ally.
 */
using UnityEngine;

public class HealOnAllyKillWeapon : SpecificCard {
	public HealOnAllyKillWeapon() {}
	public override void Init() {
		parent.rarity = RarityEnum.Epic;
		parent.usableBy = UsableBy.Hunter;	
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		
		parent.castCost = 5;
		parent.attack = 2;
		parent.durability = 4;
		parent.attackType = AttackTypeEnum.Bow;
	}

	public override float AI_ActionScore() {
		return AI_ActionScoreHeroItem();
	}

	public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di) {
		if (di.source != GameModel.GetHero(parent.ownerSide))
				return;

		// Lethal here means the damage is at least curHealth: 3 damage against 3 health passes, 2
		// against 3 returns.
		if (di.damage < damagedCard.curHealth)
				return;
		
		if (!GameModel.gameData.inCombat)
				return;

		if (damagedCard.cardType != CardTypeEnum.Ally)
				return;

		// Allies on this weapon's own side never trigger the heal.
		if (damagedCard.ownerSide == parent.ownerSide)
				return;

		GameModel.GetHero(parent.ownerSide).Heal(3, GameModel.GetHero(parent));
	}
	
}
