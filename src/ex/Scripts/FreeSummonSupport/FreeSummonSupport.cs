using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Support that lasts until its third OnTurnStart. While the player has no allies, its free ability
/// summons a Valnotec card costing 3 or less from hand.
/// </summary>
public class FreeSummonSupport : SpecificCard {
  public FreeSummonSupport() {
  }

  //Called when the card is initialized. This should be used to set up the card.
  public override void Init() {
    //Attributes
    //	The rarity of the card.
    parent.rarity = RarityEnum.Common;
    //	The heroes that can use the card.
    parent.usableBy = UsableBy.Valnotec;
    //	The type of card.
    parent.cardType = CardTypeEnum.Ability;
    //	The sub type of a card.
    parent.cardSubType = CardSubTypeEnum.Support;
    //	The cast cost of the card.
    parent.castCost = 3;
  }

  public override bool CanCast() {
    return CanCastOnlyOneItem();
  }

  //Called when casting the card
  public override void OnCast() {
    // Reset so a copy cast again gets the full duration.
    turnCount = 0;
    GameModel.AddItem(parent);
  }

  //Called to start targeting for the card.
  public override void StartTargeting() {
    targets.Clear();
    MoveToCastPosition();
    MoveCameraToPlayer();
  }

  int turnCount = 0;
  public override void OnTurnStart() {
    turnCount++;
    if (turnCount == 3) parent.Damage(99);
  }

  public override int AbilityCost() {
    return 0;
  }

  public override bool CanUseAbility() {
    // Only usable while the player controls no allies.
    if (GameModel.AlliesCount() > 0) return false;
    return GetAbilityTargets().Count > 0;
  }

  public override int NumberOfAbilityTargets() {
    return 1;
  }

  public override List<ShadowEraCard> GetAbilityTargets() {
    List<ShadowEraCard> ret = new List<ShadowEraCard>();
    for (int i = 0; i < GameModel.HandCount(); i++) {
      ShadowEraCard chk = GameModel.GetHand(i);
      // The printed castCost must be at most 3: cost 3 qualifies, cost 4 does not.
      if (chk.cardSubType == CardSubTypeEnum.Valnotec && chk.castCost <= 3)
        ret.Add(chk);
    }
    return ret;
  }

  public override void OnUseAbility() {
    // The flag is raised only around this Cast, so the -99 applies to this summon alone.
    usingAbility = true;
    GameModel.Cast(targets[0]);
    usingAbility = false;
  }

  bool usingAbility = false;
  public override int GetSummoningCostIncrease(ShadowEraCard card) {
    if (!usingAbility) return 0;
    if (!targets.Contains(card)) return 0;
    // -99 exceeds any cost the filter allows (3 at most); the test sees mana unchanged at 3.
    return -99;
  }
}
