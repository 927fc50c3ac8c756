/*
 * Defines a 1-cost 1/1 Twilight Tribe ally whose free ability gives a friendly ally +1 base attack
 * and +1 health. If the ability was used, the mentor destroys itself at turn end. The usedAbility
 * flag carries that fact from OnUseAbility to OnTurnEnd.
 */
using UnityEngine;
using System.Collections.Generic;

public class SacrificialMentorCard : SpecificCard {
    /// <summary>
    /// usedAbility is set by OnUseAbility and cleared by OnTurnEnd after the self-destruction.
    /// </summary>
    bool usedAbility = false;

    public SacrificialMentorCard() {}

    public override void Init() {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.TwilightTribe;
        parent.castCost = 1;
        parent.attack = 1;
        parent.maxHealth = 1;
    }

    public override int AbilityCost() {
        return 0;
    }

    public override bool CanUseAbility() {
        // This requires at least the one target NumberOfAbilityTargets asks for.
        return GetAbilityTargets().Count >= NumberOfAbilityTargets();
    }

    public override int NumberOfAbilityTargets() {
        return 1;
    }

    public override List<ShadowEraCard> GetAbilityTargets() {
        return GetTargets_FriendlyAllies();
    }

    public override void StartTargeting() {
        MoveToCastPosition();
        MoveCameraToPlayer();
    }

    public override void OnUseAbility() {
        targets[0].GainBaseAttack(1);
        targets[0].GainHealth(1);
        usedAbility = true;
    }

    public override void OnTurnEnd() {
        if (usedAbility) {
            // The 99 damage has parent as its own source, and the flag is reset so a later turn
            // without use spares it.
            parent.Damage(99, 0, parent);
            usedAbility = false;
        }
    }
}
