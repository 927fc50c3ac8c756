/*
 * A neutral common attachment ability costing 2 that gives one friendly ally +2 attack until the
 * start of the next turn. GetTargets and StartTargeting choose the ally. OnCast links the two
 * cards in both directions. GetAttackValueChange reports the bonus while that link holds, and
 * OnTurnStart undoes the link.
 */
using UnityEngine;

public class AllyBuffAttachment : SpecificCard
{
    public AllyBuffAttachment()
        : base()
    {
    }

    public override void Init()
    {
        parent.cardName = "Extra Sharp";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;

        parent.castCost = 2;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToPlayer();
    }

    public override System.Collections.Generic.List<ShadowEraCard> GetTargets()
    {
        return GetTargets_FriendlyAllies_ForAttachment();
    }

    public override void OnCast()
    {
        ShadowEraCard target = targets[0];
        // Both links matter: OnTurnStart reads parent.attachedTo to detach, and
        // GetAttackValueChange checks the target's attachedCards, so it needs AttachCard.
        parent.attachedTo = targets[0];
        target.AttachCard(parent);
        // Attack is recomputed at once, so the +2 shows before the ally's next attack. For
        // example, attack 1 becomes 3.
        target.UpdateAttack();
    }

    public override void OnTurnStart()
    {
        parent.attachedTo.RemoveAttachedCard(parent, false);
    }

    public override bool CanCast()
    {
        if (GetTargets().Count > 0)
        {
            return true;
        }

        return false;
    }

    public override int GetAttackValueChange(ShadowEraCard card)
    {
        // Only the card carrying this exact attachment gets the bonus; any other card asking gets
        // 0.
        if (!card.attachedCards.Contains(parent))
        {
            return 0;
        }

        return 2;
    }
}
