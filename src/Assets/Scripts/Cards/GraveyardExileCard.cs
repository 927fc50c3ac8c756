/*
 * Defines a 3-cost 2/5 ally with steadfast. For a cost of 0 it can remove from the game any ally
 * card in either graveyard. While its passives are allowed, it also stops ally cards of the other
 * side from leaving a graveyard for the hand.
 */
using UnityEngine;
using System.Collections.Generic;

public class GraveyardExileCard : SpecificCard {
    public GraveyardExileCard() {}

    public override void Init() {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 3;
        parent.attack = 2;
        parent.maxHealth = 5;
    }

    public override bool CheckHasSteadfast(ShadowEraCard check) {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
            return false;
        if (check != parent)
            return false;
        return true;
    }

    public override int AbilityCost() {
        return 0;
    }

    public override bool CanUseAbility() {
        // The ability is offered only when at least one ally card sits in either graveyard.
        return GetAbilityTargets().Count > 0;
    }

    public override bool CheckCanReturnToHand(ShadowEraCard check) {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
            return true;

        // Each early return allows the move, so the result is false only for an Ally of the other
        // side that GameModel.GraveyardContains reports.
        if (check.ownerSide == parent.ownerSide)
            return true;
        if (check.cardType != CardTypeEnum.Ally)
            return true;
        if (!GameModel.GraveyardContains(check))
            return true;

        return false;        
    }

    public override List<ShadowEraCard> GetAbilityTargets() {
        List<ShadowEraCard> ret = new List<ShadowEraCard>();
        // Own graveyard entries come first, then the enemy's, and only Ally cards are kept.
        for (int i = 0; i < GameModel.GraveyardCount(); i++) {
            ShadowEraCard card = GameModel.GetGraveyard(i);
            if (card.cardType == CardTypeEnum.Ally) {
                ret.Add(card);
            }
        }
        for (int i = 0; i < GameModel.EnemyGraveyardCount(); i++) {
            ShadowEraCard card = GameModel.GetEnemyGraveyard(i);
            if (card.cardType == CardTypeEnum.Ally) {
                ret.Add(card);
            }
        }
        return ret;
    }

    public override int NumberOfAbilityTargets() {
        return 1;
    }

    public override void StartTargeting() {
        MoveToCastPosition();
        MoveCameraToAll();
    }

    public override void OnUseAbility() {
        // The graveyard display is closed first, and then the single chosen target is removed from
        // the game.
        GraveyardListDisplay.CloseGraveyard();
        GameModel.RemoveFromTheGame(targets[0]);
    }
}
