/// <summary>
/// A 3-cost 3/4 Valnotec ally that heals itself by 1 at turn start while its passive abilities are
/// allowed.
/// </summary>
public class RegenerationCard : SpecificCard
{
    public override void Init()
    {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Valnotec;
        parent.castCost = 3;
        parent.attack = 3;
        parent.maxHealth = 4;
        parent.attackType = AttackTypeEnum.Claw;
    }

    public override void OnTurnStart()
    {
        if(!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return;
        }

        // Only a damaged, living card heals: 2 of 4 becomes 3, while 4 of 4 or 0 health stays as
        // it is.
        if (parent.curHealth < parent.maxHealth && parent.curHealth > 0)
        {
            parent.Heal(1, parent);
        }
    }
}
