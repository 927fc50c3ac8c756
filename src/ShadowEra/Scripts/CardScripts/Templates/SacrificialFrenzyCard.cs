/// <summary>
/// A 4-cost 2/5 Shadow ally whose 1-cost ability takes 3 health in exchange for +3 attack until the
/// next turn start. usedAbility links the steps: OnUseAbility sets it, GetAttackValueChange reports
/// +3 while it is set, and OnTurnStart gives back the health and clears it.
/// </summary>
public class SacrificialFrenzyCard : SpecificCard
{
    //trade health for attack

    private bool usedAbility = false;

    public override void Init()
    {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 4;
        parent.attack = 2;
        parent.maxHealth = 5;
        parent.attackType = AttackTypeEnum.Claw;
    }

    public override int AbilityCost()
    {
        return 1;
    }

    public override bool CanUseAbility()
    {
        // More than 3 health is required, so the card keeps at least 1 health after paying.
        if(parent.curHealth > 3)
        {
            return true;
        }

        return false;
    }

    public override int NumberOfAbilityTargets()
    {
        return 0;
    }

    public override int GetAttackValueChange(ShadowEraCard card)
    {
        if (card != parent)
        {
            return 0;
        }

        if(usedAbility)
        {
            return 3;
        }

        return 0;
    }

    public override void OnUseAbility()
    {
        parent.SetHealth(parent.curHealth - 3);
        usedAbility = true;
        parent.UpdateAttack();
    }

    public override void OnTurnStart()
    {
        if(usedAbility)
        {
            // The 3 health comes back capped at maxHealth: 5 goes to 2 and back to 5, but a card
            // hit down to 1 in between returns at 4.
            parent.SetHealth(parent.curHealth + 3);
            if(parent.curHealth > parent.maxHealth)
            {
                parent.SetHealth(parent.maxHealth);
            }
            usedAbility = false;
            parent.UpdateAttack();
        }
    }
}
