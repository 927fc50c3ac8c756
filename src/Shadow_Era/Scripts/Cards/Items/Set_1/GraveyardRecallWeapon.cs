/*
 * Druid or Hunter weapon that reacts to damage events. When its owner's hero deals combat damage
 * to the other hero, it takes the last ally found in the graveyard list and puts it into play with
 * 1 health. This goes through AddAllyWithoutSummoning, with summonedAlready set.
 */
using UnityEngine;

public class GraveyardRecallWeapon : SpecificCard {

  public GraveyardRecallWeapon() {
    /* empty */
  }

  override public void Init() {
    parent.rarity = RarityEnum.Rare;
    parent.usableBy = UsableBy.Druid | UsableBy.Hunter;
    parent.cardType = CardTypeEnum.Item;
    parent.cardSubType = CardSubTypeEnum.Weapon;
    parent.castCost = 6;
    parent.attack = 1;
    parent.durability = 3;
  }

  override public void OnDamage(ShadowEraCard damagedCard, DamageInfo di) {
    if (di.source != GameModel.GetHero(parent.ownerSide)) {
      return;
    }
    if (!GameModel.gameData.inCombat) {
      return;
    }
    if (damagedCard.cardType != CardTypeEnum.Hero || damagedCard == GameModel.GetHero(parent.ownerSide)) {
      return;
    }
    // The current side is switched to the owner for the graveyard lookup, the CanCast check and
    // the placement, then restored. This lets the effect work even when the current side is not
    // the owner.
    int origin_side = GameModel.CurSide();
    GameModel.SetCurSide(parent.ownerSide);
    ShadowEraCard ally = null;
    // The scan runs from the end, so the last ally in the list wins and non-ally cards are
    // skipped. If no ally is found, nothing changes beyond the side switch.
    for (int i = GameModel.GraveyardCount() - 1; i >= 0; i--) {
      if (GameModel.GetGraveyard(i).cardType == CardTypeEnum.Ally) {
        ally = GameModel.GetGraveyard(i);
        break;
      }
    }
    // An ally that fails CanCast stays in the graveyard.
    if (ally != null && ally.CanCast()) {
      GameModel.RemoveGraveyard(ally);
      ally.summonedAlready = true;
      ally.SetHealth(1);
      GameModel.AddAllyWithoutSummoning(ally);
      ally.UpdateAttack();
    }
    GameModel.SetCurSide(origin_side);
  }

}
