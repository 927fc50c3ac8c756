/*
 * Rare Priest or Rogue weapon whose behaviour here is only its Init stats: cost 5, attack 2 and
 * durability 2.
 */
using UnityEngine;

public class DurabilityWeapon : SpecificCard {

  public DurabilityWeapon() {
    /* empty */
  }

  override public void Init() {
    parent.rarity = RarityEnum.Rare;
    parent.usableBy = UsableBy.Priest | UsableBy.Rogue;
    parent.cardType = CardTypeEnum.Item;
    parent.cardSubType = CardSubTypeEnum.Weapon;
    parent.castCost = 5;
    parent.attack = 2;
    parent.durability = 2;
  }
}
