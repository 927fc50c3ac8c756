/// <summary>
/// A 5-cost 3/5 Shadow ally with a 3-cost ability that deals 4 damage to one enemy chosen from
/// GetTargets_AllEnemies. The ability can be used only while that list is non-empty. The AI picks
/// its target by passing the same 4 damage to BestTargetForDamage.
/// </summary>
public class PlasmaBoltCard : SpecificCard
{
    public override void Init()
    {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 5;
        parent.attack = 3;
        parent.maxHealth = 5;
        parent.attackType = AttackTypeEnum.Claw;
    }

    public override int AbilityCost()
    {
        return 3;
    }

    public override bool CanUseAbility()
    {
        if (GetAbilityTargets().Count > 0)
        {
            return true;
        }
        return false;
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override System.Collections.Generic.List<ShadowEraCard> GetAbilityTargets()
    {
        return GetTargets_AllEnemies();
    }

    public override void OnUseAbility()
    {
        MoveCameraToEnemy();
        DoEffect("sfx/PlasmaBolt", targets[0], 4f);
        targets[0].Damage(4, 2f, parent);
    }


    public override ShadowEraCard AI_PickBestTarget()
    {
        return BestTargetForDamage(GetAbilityTargets(), 4);
    }

}
