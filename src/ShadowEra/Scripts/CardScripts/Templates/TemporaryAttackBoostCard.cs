/// <summary>
/// A 3-cost 2/4 Undead ally whose 2-cost ability gives it +2 attack until the next turn start.
/// OnUseAbility sets usedAbility, GetAttackValueChange adds 2 while it is set, and OnTurnStart
/// clears it. Each change of the flag is followed by UpdateAttack so the shown attack is
/// recomputed, for example 2 to 4 and back to 2.
/// </summary>
public class TemporaryAttackBoostCard : SpecificCard
{
    private bool usedAbility = false;

    public override void Init()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Undead;
        parent.castCost = 3;
        parent.attack = 2;
        parent.maxHealth = 4;
    }

    public override int AbilityCost()
    {
        return 2;
    }

    public override bool CanUseAbility()
    {
        return true;
    }

    public override int NumberOfAbilityTargets()
    {
        return 0;
    }

    public override void OnUseAbility()
    {
        usedAbility = true;
        parent.UpdateAttack();
    }

    public override int GetAttackValueChange(ShadowEraCard card)
    {
        if(card != parent)
        {
            return 0;
        }

        if(usedAbility)
        {
            return 2;
        }

        return 0;
    }

    public override void OnTurnStart()
    {
        if(usedAbility)
        {
            usedAbility = false;
            parent.UpdateAttack();
        }
    }
}
