/*
 * Attaches to one enemy ally and stops it from attacking, defending and using abilities. OnCast
 * links both ways, through the target's attachedCards and this card's attachedTo. Each check lets
 * the target act again when GameModel reports it immune to enemy attachments or when it can't be
 * incapacitated.
 */
using System.Collections.Generic;
using UnityEngine;

 // Sticky Humbug
 // Attach to the foe ally for 3 cost. Attached target is Disabled.
 // (It doesn't come back until the enemy's next turn. Attached target can't attack or defend or use abilities.)


public class AttachmentDisableCard : SpecificCard
{
    public AttachmentDisableCard(  )
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Valnotec;

        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 3;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override List<ShadowEraCard> GetTargets()
    {
        return GetTargets_EnemyAllies_ForAttachment();
    }


    /// <summary>
    /// The transform parent is cleared first so the card's object stops following the target;
    /// dontKill leaves the card alive once it is out of the target's list.
    /// </summary>
    public override void Detatch(bool dontKill, bool parentLeftPlay)
    {
        if (parent.gameObject)
            parent.gameObject.transform.parent = null;

        var onTarget = parent.attachedTo; 
        onTarget.attachedCards.Remove(parent);

        if (!dontKill)
            parent.DestroyCard();
    }

    public override void OnCast(  )
    {
        ShadowEraCard chosen = targets[0];
        chosen.AttachCard( parent );
        parent.attachedTo = targets[0];
    }


    /// <summary>
    /// At each turn start this sets wasDisabled on the target, unless it is immune or can't be
    /// incapacitated; the same two checks gate the other hooks.
    /// </summary>
    public override void OnTurnStart()
    {
        if ( GameModel.CheckImmuneToEnemyAttachments( parent.attachedTo ) == true )
            return;

        if ( parent.attachedTo.CanBeIncapacitated() == false )
            return;

        // disable target
        parent.attachedTo.wasDisabled = true;
    }


    public override bool CanAttack(ShadowEraCard check)
    {
        if (GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo) == true)
            return true;
        if (parent.attachedTo.CanBeIncapacitated() == false)
            return true;
        return false;
    }

    public override bool CanDefend()
    {
        if (GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo) == true)
            return true;
        if (parent.attachedTo.CanBeIncapacitated() == false)
            return true;
        return false;
    }

    /// <summary>
    /// Only this hook compares the card asked about with the target, so any other card may still
    /// use abilities.
    /// </summary>
    public override bool CheckCanUseAbilities(ShadowEraCard check)
    {
        if (check != parent.attachedTo)
            return true;
        if (GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo) == true)
            return true;
        if (parent.attachedTo.CanBeIncapacitated() == false)
            return true;
        return false;
    }



    public override ShadowEraCard AI_PickBestTarget()
    {
        return BestTargetToDisable(GetTargets());
    }
}
