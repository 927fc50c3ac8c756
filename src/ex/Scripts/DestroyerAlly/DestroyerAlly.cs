using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Ally with a 3-cost ability that destroys one item or ally on either side. The ally then destroys
/// itself at the next OnTurnEnd.
/// </summary>
public class DestroyerAlly : SpecificCard {
  public DestroyerAlly() {
  }

  //Called when the card is initialized. This should be used to set up the card.
  public override void Init() {
    //Attributes
    //	The rarity of the card.
    parent.rarity = RarityEnum.Uncommon;
    //	The heroes that can use the card.
    parent.usableBy = UsableBy.Valnotec;
    //	The type of card.
    parent.cardType = CardTypeEnum.Ally;
    //	The sub type of a card.
    parent.cardSubType = CardSubTypeEnum.Valnotec;
    //	The cast cost of the card.
    parent.castCost = 5;
    //	The attack of the card. Only for allies and weapons.
    parent.attack = 4;
    //	The damage type of the card.
    parent.attackType = AttackTypeEnum.Claw;
    //	The max health a card has. Only for heroes and allies.
    parent.maxHealth = 5;
  }

  //Called when the card moves from the hand
  public override void OnCast() {
    // Clear the flag so a copy cast again does not self-destruct from an earlier use.
    usedAbility = false;
    base.OnCast();
  }

  public override int NumberOfAbilityTargets() {
    return 1;
  }
  public override int AbilityCost() {
    return 3;
  }

  public override bool CanUseAbility() {
    // Usable only when at least one target exists.
    return GetAbilityTargets().Count > 0;
  }

  /// <summary>
  /// Item lists are filtered to cardType Item, so abilities held there are skipped. Allies on both
  /// sides count if CanBeTargetedBy allows.
  /// </summary>
  public override List<ShadowEraCard> GetAbilityTargets() {
    List<ShadowEraCard> ret = new List<ShadowEraCard>();
    for (int i = 0; i < GameModel.ItemsCount(); i++) {
      ShadowEraCard chk = GameModel.GetItem(i);
      if (chk.cardType == CardTypeEnum.Item && chk.CanBeTargetedBy(parent)) ret.Add(chk);
    }
    for (int i = 0; i < GameModel.AlliesCount(); i++) {
      ShadowEraCard chk = GameModel.GetAlly(i);
      if (chk.CanBeTargetedBy(parent)) ret.Add(chk);
    }
    for (int i = 0; i < GameModel.EnemyItemsCount(); i++) {
      ShadowEraCard chk = GameModel.GetEnemyItem(i);
      if (chk.cardType == CardTypeEnum.Item && chk.CanBeTargetedBy(parent)) ret.Add(chk);
    }
    for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
      ShadowEraCard chk = GameModel.GetEnemyAlly(i);
      if (chk.CanBeTargetedBy(parent)) ret.Add(chk);
    }
    return ret;
  }

  //Called to start targeting for the card.
  public override void StartTargeting() {
    MoveToCastPosition();
    MoveCameraToAll();
  }

  public override void OnUseAbility() {
    // 99 damage destroys the target; the test gives it 10 health to show this.
    targets[0].Damage(99,0,parent);
    usedAbility = true;
  }

  bool usedAbility = false;
  /// <summary>
  /// The self-destruct is deferred to turn end, so this ally stays in play for the rest of the turn
  /// it used the ability.
  /// </summary>
  public override void OnTurnEnd() {
    if (usedAbility)
      parent.Damage(99,0,parent);
  }
}
