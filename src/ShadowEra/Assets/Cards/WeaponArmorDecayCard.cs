/*
 * Defines a common Shadow ability costing 4 that lowers the durability of one enemy weapon or
 * armor by three. GetTargets keeps enemy items that accept targeting by this card and have the
 * Weapon or Armor subtype, and CanCast needs at least one of them.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponArmorDecayCard : SpecificCard {
    public WeaponArmorDecayCard() {
    }

    public override void Init() {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 4;
    }

    public override int NumberOfTargets() {
        return 1;
    }

    public override List<ShadowEraCard> GetTargets() {
        List<ShadowEraCard> returnList = new List<ShadowEraCard>();
        for (int i = 0; i < GameModel.EnemyItemsCount(); i++) {
            ShadowEraCard card = GameModel.GetEnemyItem(i);
            // Targeting permission is checked first, so an item that refuses this card is left out
            // whatever its subtype.
            if (card.CanBeTargetedBy(parent)) {
                if (card.cardSubType == CardSubTypeEnum.Weapon || card.cardSubType == CardSubTypeEnum.Armor)
                    returnList.Add(card);
            }
        }
        return returnList;
    }

    public override bool CanCast() {
        return GetTargets().Count > 0;
    }

    public override void OnCast() {
        //effect on cast
        targets[0].DecreaseDurability();
        targets[0].DecreaseDurability();
        targets[0].DecreaseDurability();
        MoveCastCardToGraveyard();
    }
}
