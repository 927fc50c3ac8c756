/// <summary>
/// Common rogue support costing 3, held in the item row once cast. At each turn end it discards one
/// card from the enemy hand if that hand holds four or more cards, and on its second turn start it
/// deals 99 damage to itself. The card to discard comes from the same fixed formula used by the
/// shadow-energy ally, so the same game state picks the same card.
/// </summary>
public class ItemOpponentDiscardCard : SpecificCard
{
    /// <summary>
    /// Counts turn starts seen since construction; it is not reset on cast.
    /// </summary>
    private int turnCounter = 0;

    public ItemOpponentDiscardCard()
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Support;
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

    public override void OnTurnStart()
    {
        turnCounter++;
        if (turnCounter == 2)
            parent.Damage(99);
    }

    public override void OnTurnEnd()
    {
        // Hands of three or fewer cards are left alone.
        if (GameModel.EnemyHandCount() < 4)
            return;

        int target;

        // E.g. mid 0, qid 3, deck 10 and an enemy hand of 4 give (613 + 3 + 10) % 4 = 2.
        if (GameManager.mid == 0)
            target = (613 + GameManager.qid + GameModel.DeckCount()) % GameModel.EnemyHandCount();
        else
            target = (613 + GameManager.mid + GameModel.DeckCount()) % GameModel.EnemyHandCount();

        ShadowEraCard card = GameModel.GetEnemyHand(target);

        GameModel.RemoveHand(card);
        GameModel.AddGraveyard(card);
        GameModel.OnDiscardFromHand(card.ownerSide);
    }
}
