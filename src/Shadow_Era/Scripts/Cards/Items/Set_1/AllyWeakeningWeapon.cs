/*
 * Card definition for a Rogue weapon that weakens the allies it hits. Init sets the card's fixed
 * stats on parent. OnAttackDamage runs when attack damage is dealt: it lowers the struck ally's
 * base attack, refreshes the ally's attack and disables the ally for 1.
 */
using UnityEngine;

public class AllyWeakeningWeapon : SpecificCard {

  public AllyWeakeningWeapon() {
    /* empty */
  }

  override public void Init() {
    parent.rarity = RarityEnum.Rare;
    parent.usableBy = UsableBy.Rogue;
    parent.cardType = CardTypeEnum.Item;
    parent.cardSubType = CardSubTypeEnum.Weapon;
    parent.castCost = 5;
    parent.attack = 2;
    parent.durability = 4;
  }

  override public void OnAttackDamage(ShadowEraCard attacker, ShadowEraCard target) {
    // Acts only when parent is the attacker's equipped weapon and the target is an ally. Hero
    // targets and hits made with other weapons are ignored.
    if (GameModel.GetWeapon(attacker) == parent && target.cardType == CardTypeEnum.Ally) {
      // Base attack stops at 0: from 1 it drops to 0, and from 0 it stays 0. UpdateAttack and
      // Disable still run in both cases.
      if (target.baseAttack > 0) {
        target.baseAttack--;
      }
      target.UpdateAttack();
      target.Disable(1);
    }
  }
}
