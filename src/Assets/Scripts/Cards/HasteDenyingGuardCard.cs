/*
 * Defines a 5-cost 3/6 ally that, while its passives are allowed, denies haste to every card of
 * the other side. It also cannot be attacked by allies with 3 or less current health.
 */
using UnityEngine;

public class HasteDenyingGuardCard : SpecificCard {
    public HasteDenyingGuardCard() {}

    public override void Init() {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 5;
        parent.attack = 3;
        parent.maxHealth = 6;
    }

    public override bool CheckCanUseHaste(ShadowEraCard check) {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
            return true;

        // Cards of parent's own side keep haste, and cards of the other side never get it.
        if (check.ownerSide != parent.ownerSide)
            return false;

        return true;
    }

    public override bool CanBeAttackedBy(ShadowEraCard check, ShadowEraCard attacker) {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
            return true;

        if (check != parent)
            return true;
        if (attacker.cardType != CardTypeEnum.Ally)
            return true;

        // Example: an attacking ally at 3 health is refused, and one at 4 is allowed. Heroes and
        // other non-Ally attackers are never refused.
        if (attacker.curHealth > 3)
            return true;
        return false;     
    }
}
