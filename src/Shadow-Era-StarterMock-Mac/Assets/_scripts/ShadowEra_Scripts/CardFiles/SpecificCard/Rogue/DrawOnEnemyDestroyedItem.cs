using UnityEngine;

 // Mystery Honeycomb
 // Artifact 4 (Uncommon, Rogue)
 // Passive: Whenever a foe ally or item is destroyed, you draw a card.

public class DrawOnEnemyDestroyedItem : SpecificCard
{
    public DrawOnEnemyDestroyedItem(  )
    {
    }

    public override void Init(  )
    {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Rogue;

        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 4;
    }



    public override bool CanCast(  )
    {
        return CanCastOnlyOneItem(  );
    }

    public override void OnCast(  )
    {
        GameModel.AddItem( parent );
    }

    /// <summary>
    /// Draws one card for this card's owner only when the destroyed card belongs to the other side
    /// and is an Ally or Item. Any other card type, such as Ability, is ignored.
    /// </summary>
    public override void OnDestroyed( ShadowEraCard card )
    {
        if (card.ownerSide == parent.ownerSide) // if it's not an enemy card
            return;
        if (card.cardType != CardTypeEnum.Ally && card.cardType != CardTypeEnum.Item) // if it's not an ally or item
            return;
        GameModel.Draw( parent.ownerSide );
    }


    public override float AI_ActionScore(  )
    {
        if (CanCast(  ))
            return 100;
        return -100;
    }
}
