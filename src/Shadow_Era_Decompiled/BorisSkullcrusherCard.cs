/*
 * Defines a warrior hero whose 4-energy ability deals 99 damage to one enemy ally.
 * GetAbilityTargets lists targetable enemy allies that are not heroes and cost 4 or less to cast.
 * CanUseAbility and both AI methods build on that list. The AI picks its target through
 * BestTargetForDamage and scores the action by that target's remaining health.
 */
using System.Collections.Generic;

public class BorisSkullcrusherCard : SpecificCard {
    public override void Init()
    {
        base.parent.cardName = "Boris Skullcrusher";
        base.parent.rarity = RarityEnum.Hero;
        base.parent.usableBy = UsableBy.Character | UsableBy.Warrior;
        base.parent.cardType = CardTypeEnum.Hero;
        base.parent.usesShadowEnergy = true;
        base.parent.maxHealth = 30;
    }

    public override int AbilityCost()
    {
        return 4;
    }

    public override List<ShadowEraCard> GetAbilityTargets()
    {
        List<ShadowEraCard> list = new List<ShadowEraCard>();

        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
            ShadowEraCard enemyAlly = GameModel.GetEnemyAlly(i);
            // The bound is inclusive: an ally costing 4 qualifies, while one costing 5 does not.
            if (enemyAlly.CanBeTargetedBy(base.parent) && enemyAlly.cardType != CardTypeEnum.Hero && enemyAlly.castCost <= 4) {
                list.Add(enemyAlly);
            }
        }

        return list;
    }

    public override bool CanUseAbility()
    {
        return (GetAbilityTargets().Count > 0) ? true : false;
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override void OnUseAbility()
    {
        // For an ally immune to shadow abilities, the whole effect is skipped, including the
        // camera move and the input block.
        if (!targets[0].cardScript.IsImmuneToShadowAbilities()) {
            CameraControl.MoveCamera(CameraControl.CameraPosition.All);
            UpdateHand();
            BlockInput(4f);
            targets[0].Damage(99, 1f, base.parent);
        }
    }

    public override ShadowEraCard AI_PickBestTarget()
    {
        List<ShadowEraCard> abilityTargets = GetAbilityTargets();
        ShadowEraCard result = BestTargetForDamage(abilityTargets, 99);
        return result;
    }

    public override float AI_ActionScore()
    {
        // Returning -100 when no target exists means AI_PickBestTarget is never reached with an
        // empty list.
        if (!CanUseAbility()) {
            return -100f;
        }

        int num = 0;
        ShadowEraCard shadowEraCard = AI_PickBestTarget();
        // The score is health times 5, divided by the cost of 4. For example, a target at 6 health
        // scores 30 / 4 = 7.5. The initial 0 in num is always overwritten.
        num = shadowEraCard.curHealth * 5;
        float result = num / (float)AbilityCost();
        return result;
    }
}
