/// <summary>
/// A 1-cost 0/2 Shadow ally that gives +1 attack damage, once per turn, to another friendly ally
/// attacking during its owner's turn. GetAttackDamageIncrease grants the bonus while usedAbility is
/// false. OnAttackDamage sets the flag after the first such attack, and OnTurnEnd clears it.
/// </summary>
public class OncePerTurnAllyAttackBonusCard : SpecificCard
{
    /// <summary>
    /// Read by the bonus check and set by the attack hook; once it is true, later attacks that turn
    /// get nothing extra.
    /// </summary>
    private bool usedAbility = false;

    public override void Init()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 1;
        parent.attack = 0;
        parent.maxHealth = 2;
        parent.attackType = AttackTypeEnum.Claw;
    }

    public override int GetAttackDamageIncrease(ShadowEraCard check, int dmg)
    {
        if(!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return 0;
        }

        if(usedAbility)
        {
            return 0;
        }

        if(check.ownerSide != parent.ownerSide)
        {
            return 0;
        }

        if(GameModel.CurSide() != parent.ownerSide)
        {
            return 0;
        }

        if(check == parent)
        {
            return 0;
        }

        if(check.cardType != CardTypeEnum.Ally)
        {
            return 0;
        }

        // For example, a friendly 2-attack ally's first attack of the turn deals 3; after
        // OnAttackDamage marks the use, its next attack deals 2.
        return 1;
    }

    public override void OnAttackDamage(ShadowEraCard attacker, ShadowEraCard target)
    {
        if (usedAbility)
        {
            return;
        }

        if (attacker.ownerSide != parent.ownerSide)
        {
            return;
        }

        if (GameModel.CurSide() != parent.ownerSide)
        {
            return;
        }

        if (attacker == parent)
        {
            return;
        }

        if (attacker.cardType != CardTypeEnum.Ally)
        {
            return;
        }

        usedAbility = true;
    }

    public override void OnTurnEnd()
    {
        usedAbility = false;
    }
}
