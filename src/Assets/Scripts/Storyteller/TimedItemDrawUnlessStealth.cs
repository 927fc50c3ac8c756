/// <summary>
/// Uncommon Valnotec support costing 2, kept in the item row. At each turn end it draws its owner a
/// card unless the hero has stealth. On the third turn start after its cast it deals 99 damage to
/// itself.
/// </summary>
public class TimedItemDrawUnlessStealth : SpecificCard
{
    /// <summary>
    /// Turn starts since the last cast.
    /// </summary>
    private int turnCount = 0;

    public TimedItemDrawUnlessStealth()
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Valnotec;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Support;
        parent.castCost = 2;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

    public override void OnCast()
    {
        // Cleared on cast so the three-turn countdown starts from this cast.
        turnCount = 0;
        GameModel.AddItem(parent);
    }

    public override void OnTurnStart()
    {
        turnCount++;
        if (turnCount == 3)
            parent.Damage(99);
    }

    public override void OnTurnEnd()
    {
        // A stealthed hero blocks the draw for that turn end only.
        if (!GameModel.CheckHasStealth(GameModel.GetHero()))
            GameModel.Draw(parent.ownerSide);
    }
}
