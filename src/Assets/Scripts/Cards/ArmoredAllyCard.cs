/*
 * Defines a 4-cost 4/4 ally with two passives, both active only while
 * GameModel.CheckCanUsePassiveAbilities allows them for parent. It takes 1 less combat damage from
 * allies or weapon-carrying attackers, and it gains +1 attack while its side has another ally
 * numbered 8 from the Prophecies set.
 */
using UnityEngine;

public class ArmoredAllyCard : SpecificCard {
    public ArmoredAllyCard() {}

    public override void Init() {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 4;
        parent.attack = 4;
        parent.maxHealth = 4;
    }

    public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
            return 0;
        if (check != parent)
            return 0;
        if (!isCombatDamage)
            return 0;
        // Example: an ally attacking for 3 deals 2. A hero with no weapon returned by
        // GameModel.GetWeapon deals its full damage.
        if (attacker.cardType == CardTypeEnum.Ally || GameModel.GetWeapon(attacker) != null) {
            return 1;
        }
        return 0;
    }

    public override void OnSummoned(ShadowEraCard card) {
        // There is no check on card, so every summon notification makes parent recompute its
        // attack, picking up a matching ally that just arrived.
        parent.UpdateAttack();
    }

    public override int GetAttackValueChange(ShadowEraCard card) {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
            return 0;
        if (card != parent)
            return 0;

        for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++) {
            ShadowEraCard ally = GameModel.GetAlly(parent.ownerSide, i);
            // parent itself is skipped, so a lone copy gets no bonus. The loop returns on the
            // first match, so several matching allies still give only +1.
            if (ally != parent && ally.cardSet == CardSet.Prophecies && ally.cardNumber == 8) {
                return 1;
            }
        }
        return 0;
    }
}
