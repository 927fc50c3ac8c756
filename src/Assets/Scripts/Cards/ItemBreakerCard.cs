/*
 * Defines a 4-cost 2/5 ally that can always be cast with one optional target. If an enemy Item
 * costing 4 or less is chosen, that item takes 99 damage and the caster goes to the graveyard.
 * With no target, the card simply enters play as an ally. It has no activated ability.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemBreakerCard : SpecificCard {
    public ItemBreakerCard() {}

    public override void Init() {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 4;
        parent.attack = 2;
        parent.maxHealth = 5;
    }

    public override int NumberOfTargets() {
        return 1;
    }

    public override bool CanCast() {
        return true;
    }

    public override void StartTargeting() {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToEnemy();
    }

    public override List<ShadowEraCard> GetTargets() {
        List<ShadowEraCard> ret = new List<ShadowEraCard>();
        for (int i = 0; i < GameModel.EnemyItemsCount(); i++) {
            ShadowEraCard card = GameModel.GetEnemyItem(i);
            // A cast cost of 4 qualifies and 5 does not.
            if (card.cardType == CardTypeEnum.Item && card.castCost <= 4) {
                ret.Add(card);
            }
        }
        return ret;
    }

    public override void OnCast() {
        // An empty target list or a null first entry both mean no item was picked, so the card
        // enters play as an ally instead.
        if (targets.Count == 0 || targets[0] == null) {
            GameModel.AddAlly(parent);
        }
        else {
            targets[0].Damage(99);
            MoveCastCardToGraveyard();
        }
    }

    public override int NumberOfAbilityTargets() {
        return 0;
    }

    public override bool CanUseAbility() {
        return false;
    }
}
