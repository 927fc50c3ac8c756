/// <summary>
/// Common rogue ability costing 3 that takes one item card from either player's graveyard into the
/// caster's hand. GetTargets collects items from the caster's graveyard first and then from the
/// enemy's, and CanCast needs at least one. OnCast closes the graveyard view, moves the chosen
/// card, hands it to the caster and sends this card to the graveyard.
/// </summary>
public class ReclaimItemFromGraveyard : SpecificCard
{
    public ReclaimItemFromGraveyard()
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 3;
    }

    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override System.Collections.Generic.List<ShadowEraCard> GetTargets()
    {
        System.Collections.Generic.List<ShadowEraCard> result = new System.Collections.Generic.List<ShadowEraCard>();

        for (int i = 0; i < GameModel.GraveyardCount(); i++)
        {
            ShadowEraCard card = GameModel.GetGraveyard(i);
            // Only cards whose cardType is Item count; e.g. a graveyard holding one item and two
            // other cards yields one target.
            if (card.cardType == CardTypeEnum.Item)
                result.Add(card);
        }

        for (int i = 0; i < GameModel.EnemyGraveyardCount(); i++)
        {
            ShadowEraCard card = GameModel.GetEnemyGraveyard(i);
            if (card.cardType == CardTypeEnum.Item)
                result.Add(card);
        }

        return result;
    }

    public override void StartTargeting()
    {
        MoveToCastPosition();
        // The camera frames both sides because the target may sit in either graveyard.
        MoveCameraToAll();
    }

    public override void OnCast()
    {
        GraveyardListDisplay.CloseGraveyard();
        GameModel.RemoveGraveyard(targets[0]);
        // Ownership switches to the caster before AddHand, so an item from the enemy graveyard
        // becomes the caster's card.
        targets[0].ownerSide = parent.ownerSide;
        GameModel.AddHand(targets[0]);
        MoveCastCardToGraveyard();
    }
}
