/*
 * Valnotec weapon with the Fangs attack type that reacts to damage events. When the owner's hero
 * deals lethal combat damage to an enemy ally, every Valnotec-subtype ally on the owner's side
 * gains 1 attack through attackBonusEndTurn.
 */
using UnityEngine;

public class FangsAttackBonusWeapon : SpecificCard {

  public FangsAttackBonusWeapon() {
    /* empty */
  }

  override public void Init() {
    parent.rarity = RarityEnum.Epic;
    parent.usableBy = UsableBy.Valnotec;
    parent.cardType = CardTypeEnum.Item;
    parent.cardSubType = CardSubTypeEnum.Weapon;
    parent.castCost = 5;
    parent.attack = 2;
    parent.durability = 4;
    parent.attackType = AttackTypeEnum.Fangs;
  }

  override public void OnDamage(ShadowEraCard damagedCard, DamageInfo di) {
    if (di.source != GameModel.GetHero(parent.ownerSide)) {
      return;
    }
    // A hit counts as lethal when the damage is at least the card's current health. For example, 3
    // damage on an ally with 3 health passes, while 2 damage returns here.
    if (di.damage < damagedCard.curHealth) {
      return;
    }
    if (!GameModel.gameData.inCombat) {
      return;
    }
    if (damagedCard.cardType != CardTypeEnum.Ally) {
      return;
    }
    if (damagedCard.ownerSide == parent.ownerSide) {
      return;
    }
    for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++) {
      ShadowEraCard ally = GameModel.GetAlly(parent.ownerSide, i);
      if (ally.cardSubType == CardSubTypeEnum.Valnotec) {
        // UpdateAttack has to follow the increment so the ally's attack value includes the new
        // bonus.
        ally.attackBonusEndTurn++;
        ally.UpdateAttack();
      }
    }
  }

}
