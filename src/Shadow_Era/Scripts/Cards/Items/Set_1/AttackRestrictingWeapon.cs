/*
 * Weapon card for Human or Druid heroes whose CanAttack override refuses any hero on the weapon
 * owner's side and accepts every other card.
 */
using UnityEngine;

public class AttackRestrictingWeapon : SpecificCard {

  public AttackRestrictingWeapon() {
    /* empty */
  }

  override public void Init() {
    parent.rarity = RarityEnum.Uncommon;
    parent.usableBy = UsableBy.Human | UsableBy.Druid;
    parent.cardType = CardTypeEnum.Item;
    parent.cardSubType = CardSubTypeEnum.Weapon;
    parent.castCost = 3;
    parent.attack = 1;
    parent.durability = 5;    
  }

  override public bool CanAttack(ShadowEraCard check) {
    // Both conditions must hold to refuse, so allies on the owner's side and enemy heroes still
    // pass.
    if (check.cardType == CardTypeEnum.Hero && check.ownerSide == parent.ownerSide) {
      return false;
    }
    return true;
  }
}
