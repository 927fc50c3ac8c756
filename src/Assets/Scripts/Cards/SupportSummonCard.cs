/*
 * Defines a 2-cost 2/2 ally that always enters play when cast. If one enemy ally is targeted, that
 * ally's passive abilities stay suppressed until the next turn start, until testCard is killed, or
 * until the target is reset. usedOn holds that single suppressed card, and
 * CheckCanUsePassiveAbilities reports false for it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SupportSummonCard : SpecificCard {
    /// <summary>
    /// Only one suppressed card at a time. Clearing it to null lifts the suppression.
    /// </summary>
    ShadowEraCard usedOn = null;

    public SupportSummonCard() {}

    public override void Init() {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 2;
        parent.attack = 2;
        parent.maxHealth = 2;
    }

    public override int NumberOfTargets() {
        return 1;
    }

    public override bool CanCast() {
        return true;
    }

    public override List<ShadowEraCard> GetTargets() {
        return GetTargets_EnemyAllies();
    }

    public override void StartTargeting() {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToEnemy();
    }

    public override void OnCast() {
        // The ally is added before the target check, so cancelling or picking nothing still puts
        // the card in play.
        GameModel.AddAlly(parent);
        if (targets.Count == 1) {
            usedOn = targets[0];
            // The target's attack and health are recomputed right away, so stat bonuses from its
            // own passives drop as soon as usedOn is set.
            usedOn.UpdateAttack();
            usedOn.UpdateHealth();
        }
    }

    public override bool CheckCanUsePassiveAbilities(ShadowEraCard check) {
        if (check == usedOn)
            return false;
        return true;
    }

    public override void OnTurnStart() {
        usedOn = null;
    }

    public override void OnKilled() {
        usedOn = null;
    }

    public override void OnCardReset(ShadowEraCard card) {
        // This clears usedOn only when the reset card is the one being suppressed.
        if (card == usedOn)
            usedOn = null;
    }
}
