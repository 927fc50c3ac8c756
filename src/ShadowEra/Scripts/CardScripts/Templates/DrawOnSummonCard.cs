/// <summary>
/// A 4-cost 4/2 Shadow ally that draws one card for the current side the first time it is summoned.
/// </summary>
public class DrawOnSummonCard : SpecificCard
{
    public override void Init()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 4;
        parent.attack = 4;
        parent.maxHealth = 2;
        parent.attackType = AttackTypeEnum.Sword;
    }

    public override void OnSummoned(ShadowEraCard obj)
    {
        if(obj != parent)
        {
            return;
        }

        // A card that has been summoned before gets no second draw.
        if(parent.summonedAlready)
        {
            return;
        }

        MoveToCastPosition();
        GameModel.Draw(GameModel.CurSide());
    }
}
