/*
 * Warrior and Priest weapon with no triggered effects; it only answers false to
 * AllyAndArmorAbilitiesCanReduceDamage, the hook the model queries for whether Ally and armor
 * abilities may reduce damage.
 */
using UnityEngine;

public class WarFlailCard : SpecificCard {
	public WarFlailCard() {}
	public override void Init() {
		parent.cardName = "War Flail";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = (UsableBy)(UsableBy.Warrior | UsableBy.Priest);
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		parent.castCost = 5;
		parent.attack = 2;
		parent.durability = 4;
	}
	
    public override bool AllyAndArmorAbilitiesCanReduceDamage() {
        return false;
    }
}
