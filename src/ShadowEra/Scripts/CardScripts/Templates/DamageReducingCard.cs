/// <summary>
/// Infernal Gargoyle, a 3-cost 2/4 Shadow ally that takes 1 less damage from every hit on itself
/// while its passive abilities are allowed.
/// </summary>
public class DamageReducingCard : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Infernal Gargoyle";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 3;
        parent.attack = 2;
        parent.maxHealth = 4;
        parent.attackType = AttackTypeEnum.Claw;
    }

    public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
    {
        if(!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return 0;
        }

        // Only damage to this card is reduced; for a 4-damage hit the reduction returned is 1.
        if(check == parent)
        {
            return 1;
        }

        return 0;
    }
}
