/*
 * Defines a common Shadow artifact costing 2 that gives +1 attack, through GetAttackValueChange,
 * to each of its owner's allies whose health is below maximum. OnCast and OnDestroyed both make
 * every ally recompute attack with UpdateAttack, so attack is refreshed when the item enters play
 * and again when it is destroyed.
 */
using UnityEngine;

public class DamagedAllyBoostArtifactCard : SpecificCard {
    public DamagedAllyBoostArtifactCard() {
    }

    public override void Init() {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 2;
    }

    public override void OnCast() {
        GameModel.AddItem(parent);
        for (int i = 0; i < GameModel.AlliesCount(); i++) {
            GameModel.GetAlly(i).UpdateAttack();
        }
    }

    public override void OnDestroyed(ShadowEraCard card) {
        // This loop names the owner's side explicitly, while OnCast uses the default ally list.
        for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++) {
            GameModel.GetAlly(parent.ownerSide, i).UpdateAttack();
        }
    }

    public override bool CanCast() {
        return CanCastOnlyOneItem();
    }

    public override int GetAttackValueChange(ShadowEraCard card) {
        // For example, an own ally at 2 of 4 health gets +1. An ally at 4 of 4 health, or any
        // enemy ally, gets 0.
        if (card.ownerSide == parent.ownerSide) {
            if (card.cardType == CardTypeEnum.Ally) {
                if (card.curHealth < card.maxHealth) {
                    return 1;
                }
            }
        }
        return 0;   
    }
}
