/*
 * Defines a mage hero whose 4-energy ability deals 4 ice damage to one enemy ally and freezes it.
 * Targets come from the shared GetTargets_EnemyAllies helper, and CanUseAbility is true whenever
 * that list is non-empty. The AI chooses a target through BestTargetForDamage with 4 damage and
 * always rates the action at a flat 20.
 */
using System.Collections.Generic;

public class EladwenFrostmireCard : SpecificCard {
    public override void Init()
    {
        base.parent.cardName = "Eladwen Frostmire";
        base.parent.rarity = RarityEnum.Hero;
        base.parent.usableBy = UsableBy.Character | UsableBy.Mage;
        base.parent.cardType = CardTypeEnum.Hero;
        base.parent.usesShadowEnergy = true;
        base.parent.maxHealth = 26;
    }

    public override int AbilityCost()
    {
        return 4;
    }

    public override bool CanUseAbility()
    {
        return (GetAbilityTargets().Count > 0) ? true : false;
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override List<ShadowEraCard> GetAbilityTargets()
    {
        return GetTargets_EnemyAllies();
    }

    public override void OnUseAbility()
    {
        // For an immune target, both the damage and the freeze are skipped, so no part of the
        // effect lands.
        if (!targets[0].cardScript.IsImmuneToShadowAbilities()) {
            DoEffect("sfx/IceShardEladwen", targets[0], 5f);
            targets[0].Damage(4, 4f, base.parent, false, false, AttackTypeEnum.Ice);
            // Freeze(2f) follows the damage on the same target, so a surviving ally is both hurt
            // and frozen.
            targets[0].Freeze(2f);
        }
    }

    public override ShadowEraCard AI_PickBestTarget()
    {
        List<ShadowEraCard> abilityTargets = GetAbilityTargets();
        return BestTargetForDamage(abilityTargets, 4);
    }

    public override float AI_ActionScore()
    {
        return 20f;
    }
}
