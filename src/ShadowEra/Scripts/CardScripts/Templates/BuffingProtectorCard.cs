/// <summary>
/// Epic Human ally with Protector whose 3-cost ability gives one other ally +1 attack and +1
/// health. GetAbilityTargets builds the target list, and that list also decides CanUseAbility and
/// the AI's choice. OnUseAbility acts on targets[0], the single target that NumberOfAbilityTargets
/// asks for.
/// </summary>
public class BuffingProtectorCard : SpecificCard
{
    public override void Init()
    {
        parent.rarity = RarityEnum.Epic;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 6;
        parent.attack = 3;
        parent.maxHealth = 8;
        parent.keywords = KeywordAbilities.Protector;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneAlly();
    }

    public override int AbilityCost()
    {
        return 3;
    }

    public override System.Collections.Generic.List<ShadowEraCard> GetAbilityTargets()
    {
        System.Collections.Generic.List<ShadowEraCard> targets = new System.Collections.Generic.List<ShadowEraCard>();
        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            ShadowEraCard ally = GameModel.GetAlly(i);
            // The card itself is skipped, so it never buffs itself; the other allies must also
            // pass CanBeTargetedBy.
            if (ally != parent)
            {
                if (ally.CanBeTargetedBy(parent))
                {
                    targets.Add(ally);
                }
            }
        }

        return targets;
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override bool CanUseAbility()
    {
        if (GetAbilityTargets().Count == 0)
            return false;
        return true;
    }

    public override void OnUseAbility()
    {
        targets[0].GainBaseAttack(1);
        targets[0].GainHealth(1);
        // Attack and health are recomputed after the base values change, so the card shows the new
        // numbers.
        targets[0].UpdateAttack();
        targets[0].UpdateHealth();
        DoEffect("sfx/PriestBuff", targets[0], 3f);
    }

    public override void StartTargeting()
    {
        MoveCameraToPlayer();
    }

    public override ShadowEraCard AI_PickBestTarget()
    {
        // Scores each target by cast cost plus attack and keeps the first one with the highest
        // score; for example, 3 + 2 = 5 beats 2 + 2 = 4. Returns null when there are no targets.
        ShadowEraCard best = null;
        int bestValue = -99;
        for (int i = 0; i < GetAbilityTargets().Count; i++)
        {
            ShadowEraCard c = GetAbilityTargets()[i];
            int value = c.castCost + c.attack;
            if (value > bestValue)
            {
                bestValue = value;
                best = c;
            }
        }
        return best;
    }
}
