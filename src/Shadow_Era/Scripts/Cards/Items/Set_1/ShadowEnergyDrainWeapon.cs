/*
 * Weapon whose OnCast both adds parent to the items and lowers the current side's hero's shadow
 * energy by 1, for example from 10 to 9.
 */
using UnityEngine;

public class ShadowEnergyDrainWeapon : SpecificCard {

  public ShadowEnergyDrainWeapon() {
    /* empty */
  }

  override public void Init() {
    parent.rarity = RarityEnum.Uncommon;
    parent.usableBy = UsableBy.Hunter | UsableBy.Warlock;
    parent.cardType = CardTypeEnum.Item;
    parent.cardSubType = CardSubTypeEnum.Weapon;
    parent.castCost = 3;
    parent.attack = 2;
    parent.durability = 2;
  }

  override public void OnCast() {
    GameModel.AddItem(parent);
    GameModel.GetHero().SetShadowEnergy(GameModel.GetHero().shadowEnergy - 1);
  }
}
