/// <summary>
/// Uncommon rogue artifact costing 3, with a free ability that takes one of the owner's allies out
/// of play and puts it back in hand. The ability is offered only after at least one ally was
/// summoned this turn, only while some ally qualifies, and only while the hand is below
/// MaxHandSize. Steadfast allies are never offered. The last ally summoned this turn is left out
/// unless more than one ally was summoned.
/// </summary>
public class ItemReturnAllyToHand : SpecificCard
{
    public ItemReturnAllyToHand()
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 3;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

    public override void OnCast()
    {
        GameModel.AddItem(parent);
    }

    public override int AbilityCost()
    {
        return 0;
    }

    public override bool CanUseAbility()
    {
        if (GameModel.gameData.alliesSummonedThisTurn == 0) return false;

        if (GetAbilityTargets().Count == 0) return false;
        // A full hand blocks the ability, because the returned ally would be added to a hand
        // already at MaxHandSize.
        if (GameModel.HandCount() == GameModel.MaxHandSize()) return false;

        return true;
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override System.Collections.Generic.List<ShadowEraCard> GetAbilityTargets()
    {
        System.Collections.Generic.List<ShadowEraCard> result = new System.Collections.Generic.List<ShadowEraCard>();

        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            ShadowEraCard target = GameModel.GetAlly(i);

            // With exactly one summon this turn, that ally is skipped. After two summons the count
            // exceeds 1, so every non-steadfast ally, including the last one summoned, qualifies.
            if (target != GameModel.gameData.lastAllySummonedThisTurn ||
                GameModel.gameData.alliesSummonedThisTurn > 1)
            {
                if (!GameModel.CheckHasSteadfast(target))
                    result.Add(target);
            }
        }

        return result;
    }

    public override void OnUseAbility()
    {
        GameModel.RemoveAlly(targets[0]);
        GameModel.AddHand(targets[0]);
        // The ally is reset only after it is in the hand.
        targets[0].ResetCard();
    }
}
