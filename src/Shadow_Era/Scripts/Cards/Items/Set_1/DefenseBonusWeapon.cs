/*
 * Weapon card whose GetDefendDamageIncrease returns 1 only when the card being checked is this
 * weapon itself and 0 otherwise. The dmg argument is never read.
 */
using UnityEngine;

public class DefenseBonusWeapon : SpecificCard {

  public DefenseBonusWeapon() {
    /* empty */
  }

  override public void Init() {
    parent.rarity = RarityEnum.Uncommon;
    parent.usableBy = UsableBy.Priest | UsableBy.Rogue;
    parent.cardType = CardTypeEnum.Item;
    parent.cardSubType = CardSubTypeEnum.Weapon;
    parent.castCost = 3;
    parent.attack = 1;
    parent.durability = 2;
  }

  override public int GetDefendDamageIncrease(ShadowEraCard check, int dmg) {
    if (check != parent) {
      return 0;
    }
    return 1;
  }
}
