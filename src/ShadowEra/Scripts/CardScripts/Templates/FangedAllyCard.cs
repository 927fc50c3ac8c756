/// <summary>
/// A 1-cost 1/2 Shadow ally with a fangs attack type and only its stats set.
/// </summary>
public class FangedAllyCard : SpecificCard
{
    public override void Init()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 1;
        parent.attack = 1;
        parent.maxHealth = 2;
        parent.attackType = AttackTypeEnum.Fangs;
    }
}
