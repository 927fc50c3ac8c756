using UnityEngine;

 // Lay Low
 // Ability 3 (Common, Rogue, Stealth)
 // AMBUSH - The next turn, don't discard this card after you cast it.
 // Passive: As long as this card remains on the battlefield, your allies can't attack or be targeted by enemy card abilities.
 // (The next turn they are back to normal).

public class LayLowSupport : SpecificCard
{
    /// <summary>
    /// Counts turn ends since the cast. At the second turn end this card is moved to the graveyard.
    /// </summary>
    int counter = 0;

    public LayLowSupport(  )
    {
    }

    public override void Init(  )
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Rogue;

        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Support;
        parent.castCost = 3;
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
    /// Blocks attacks by every card on the owner's side, the hero included. Cards on the other side
    /// are unaffected.
    /// </summary>
    public override bool CanAttack( ShadowEraCard check )
    {
        if (check.ownerSide == parent.ownerSide)
            return false;
        return true;
    }

    /// <summary>
    /// Hides only this side's heroes and allies, and only from a null targeter or one on the other
    /// side. Nothing is hidden when hidden can't be used on the card.
    /// </summary>
    public override bool CanBeTargeted( ShadowEraCard check, ShadowEraCard targeter )
    {
        if (check.cardType != CardTypeEnum.Hero && check.cardType != CardTypeEnum.Ally)
            return true;
        if (check.ownerSide != parent.ownerSide)
            return true;
        if (targeter != null && targeter.ownerSide == parent.ownerSide)
            return true;
        if (GameModel.CheckCanUseHidden( check ) == false)
            return true;
        return false;
    }



    public override void OnTurnEnd(  )
    {
        counter++;
        // The equality test fires once. Later turn ends move the counter past 2 and add nothing.
        if (counter == 2)
            GameModel.AddGraveyard( parent );
    }
}
