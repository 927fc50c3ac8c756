/*
 * Defines a common Shadow artifact costing 3 that, once cast, stays among its owner's items. In
 * OnTurnStart it deals 1 damage to every ally on both sides, with its owner's hero as the source.
 * Its ability costs nothing and takes one target: an enemy item whose card number is 136 in set 0.
 * That item is destroyed with 99 damage, and CanUseAbility is true only while such an item exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class AllyPulseArtifactCard : SpecificCard {
    public AllyPulseArtifactCard() {
    }

    public override void Init() {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 3;
    }

    public override void OnCast() {
        GameModel.AddItem(parent);
    }

    public override int AbilityCost() {
        return 0;
    }

    public override int NumberOfAbilityTargets() {
        return 1;
    }

    public override List<ShadowEraCard> GetAbilityTargets() {
        List<ShadowEraCard> returnList = new List<ShadowEraCard>();

        // Only enemy items matching both number 136 and set 0 qualify. With none in play the list
        // is empty and CanUseAbility returns false.
        for(int i = 0; i < GameModel.EnemyItemsCount(); i++) {
            ShadowEraCard card = GameModel.GetEnemyItem(i);
            if (card.cardNumber == 136 && card.cardSet == 0) {
                returnList.Add(card);
            }
        }

        return returnList;
    }

    public override bool CanCast() {
        return CanCastOnlyOneItem();
    }

    public override bool CanUseAbility() {
        if (GetAbilityTargets().Count > 0)
            return true;
        return false;
    }

    public override void OnTurnStart() {
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        
        // The same 1 damage goes to both sides' allies, so the artifact also wounds its own side.
        for (int i = 0; i < GameModel.AlliesCount(); i++) {
            GameModel.GetAlly(i).Damage(1, 0.2f, GameModel.GetHero(parent));
        }

        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
            GameModel.GetEnemyAlly(i).Damage(1, 0.2f, GameModel.GetHero(parent));
        }
    }

    public override void OnUseAbility() {
        targets[0].Damage(99);
        // The targets are cleared after use so the next use starts from an empty list.
        ClearTargets();
    }
}
