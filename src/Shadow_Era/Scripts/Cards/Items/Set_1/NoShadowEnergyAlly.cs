/*
 * Legendary neutral ally with cost 5, attack 3 and health 6, whose CheckCanGenerateShadowEnergy
 * returns false for every card it is asked about.
 */
using UnityEngine;

public class NoShadowEnergyAlly : SpecificCard {

  public NoShadowEnergyAlly() {
    /* empty */
  }

  override public void Init() {
    parent.rarity = RarityEnum.Legendary;
    parent.usableBy = UsableBy.Neutral;
    parent.cardType = CardTypeEnum.Ally;
    parent.castCost = 5;
    parent.attack = 3;
    parent.maxHealth = 6;
  }

  override public bool CheckCanGenerateShadowEnergy(ShadowEraCard check) {
    return false;
  }
}
