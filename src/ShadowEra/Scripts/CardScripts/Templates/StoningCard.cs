/// <summary>
/// A 3-cost 3/4 Shadow ally whose 1-cost ability stones one enemy ally by calling Stone(1).
/// </summary>
public class StoningCard : SpecificCard
{
    public override void Init()
    {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 3;
        parent.attack = 3;
        parent.maxHealth = 4;
        parent.attackType = AttackTypeEnum.Claw;
    }

    public override int AbilityCost()
    {
        return 1;
    }

    public override bool CanUseAbility()
    {
        if(GetAbilityTargets().Count > 0)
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
        // The list is built fresh on each call, so CanUseAbility sees the board as it is now.
        System.Collections.Generic.List<ShadowEraCard> targets = new System.Collections.Generic.List<ShadowEraCard>();
        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            ShadowEraCard c = GameModel.GetEnemyAlly(i);
            // Enemy allies with a positive stonedCountdown are left out, so an ally that is
            // already stoned can't be picked again; with no eligible ally, CanUseAbility is false.
            if (c.CanBeTargetedBy(parent) && c.stonedCountdown <= 0)
            {
                targets.Add(c);
            }
        }
        return targets;
    }

    public override void OnUseAbility()
    {
        targets[0].Stone(1);
    }
}
