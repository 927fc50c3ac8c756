/*
 * Weapon card for Warlock or Valnotec heroes. Init fills in parent's stats, and the override
 * answers false whenever the game asks whether armor may reduce this weapon's damage.
 */
using UnityEngine;

public class ArmorPiercingWeapon : SpecificCard {

  public ArmorPiercingWeapon() {
    /* empty */
  }

  override public void Init() {
    parent.rarity = RarityEnum.Rare;
    parent.usableBy = UsableBy.Warlock | UsableBy.Valnotec;
    parent.cardType = CardTypeEnum.Item;
    parent.cardSubType = CardSubTypeEnum.Weapon;
    parent.castCost = 4;
    parent.attack = 1;
    parent.durability = 4;
  }

  override public bool ArmorCanReduceWeaponDamage() {
    return false;
  }
}
