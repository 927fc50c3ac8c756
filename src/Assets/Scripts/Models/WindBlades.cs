/*
 * Defines a rare weapon costing 4, with 1 attack and 4 durability, whose OnSpecialCase hook calls
 * GameModel.RenewResources(2); the caller decides when that hook fires.
 */
using UnityEngine;

public class RenewResourcesWeapon : SpecificCard {
	public RenewResourcesWeapon() {}
	public override void Init() {
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = (UsableBy)264;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		
		parent.castCost = 4;
		parent.attack = 1;
		parent.durability = 4;
	}

	public override float AI_ActionScore() {
		return AI_ActionScoreHeroItem();
	}

	public override void OnSpecialCase() {
		GameModel.RenewResources(2);
	}
	
}
