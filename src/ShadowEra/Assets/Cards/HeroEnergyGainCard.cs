/*
 * Defines an uncommon Shadow ability costing 4 that adds 3 to the caster's hero's shadow energy
 * and then moves itself to the graveyard. A hero at 5 energy ends at 8.
 */
using UnityEngine;

public class HeroEnergyGainCard : SpecificCard {
    public HeroEnergyGainCard() {
    }

    public override void Init() {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 4;
    }

    public override void OnCast() {
        GameModel.GetHero().SetShadowEnergy(GameModel.GetHero().shadowEnergy + 3);
        MoveCastCardToGraveyard();
    }
}
