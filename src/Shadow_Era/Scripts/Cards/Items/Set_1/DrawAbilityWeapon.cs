/*
 * Priest weapon with an activated ability that draws one card for its owner. The ability costs 1
 * and is allowed only while the deck is non-empty and the hand is below GameModel.MaxHandSize.
 * AI_ActionScore steers the AI's choice between using it and playing the card.
 */
using UnityEngine;

public class DrawAbilityWeapon : SpecificCard {

  public DrawAbilityWeapon() {
    /* empty */
  }

  override public void Init() {
    parent.rarity = RarityEnum.Rare;
    parent.usableBy = UsableBy.Priest;
    parent.cardType = CardTypeEnum.Item;
    parent.cardSubType = CardSubTypeEnum.Weapon;
    parent.castCost = 4;
    parent.attack = 1;
    parent.durability = 4;
    parent.usesShadowEnergy = true;
  }

  /// <summary>
  /// Once the card is among the items, the AI scores using it at 100 only with fewer than 6 cards
  /// in hand and more than 10 in the deck, otherwise at -100. Before that, the generic hero-item
  /// score is used.
  /// </summary>
  override public float AI_ActionScore() {
    if (GameModel.ItemsContains(parent)) {
      if (GameModel.HandCount() < 6 && GameModel.DeckCount() > 10) {
        return 100.0f;
      }
      return -100.0f;
    }
    return AI_ActionScoreHeroItem();
  }


  override public int AbilityCost() {
    return 1;
  }

  override public bool CanUseAbility() {
    return GameModel.DeckCount() > 0 && GameModel.HandCount() < GameModel.MaxHandSize();
  }

  override public void OnUseAbility() {
    GameModel.Draw(parent.ownerSide);
  }
}
