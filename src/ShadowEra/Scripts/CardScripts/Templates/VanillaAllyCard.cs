/// <summary>
/// A 2-cost 1/4 Shadow ally with only its stats set.
/// </summary>
public class VanillaAllyCard : SpecificCard
{
    public override void Init()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 2;
        parent.attack = 1;
        parent.maxHealth = 4;
    }
}
