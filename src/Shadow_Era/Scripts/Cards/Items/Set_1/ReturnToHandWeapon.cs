/*
 * Epic weapon for Human or Priest heroes whose behaviour here is only its Init stats: cost 5,
 * attack 1 and durability 4.
 */
using UnityEngine;

public class ReturnToHandWeapon : SpecificCard {

  public ReturnToHandWeapon() {
    /* empty */
  }

  override public void Init() {
    parent.rarity = RarityEnum.Epic;
    parent.usableBy = UsableBy.Human | UsableBy.Priest;
    parent.cardType = CardTypeEnum.Item;
    parent.cardSubType = CardSubTypeEnum.Weapon;
    parent.castCost = 5;
    parent.attack = 1;
    parent.durability = 4;
  }
}
