/// <summary>
/// Common rogue attachment with cast cost 2, placed on one friendly ally chosen from
/// GetTargets_FriendlyAllies_ForAttachment. While attached, it gives that ally ambush, and also
/// stealth when GameModel.CheckCanUseStealth allows it. Casting draws a card for the owner unless
/// the card was already summoned. At the next turn start it deals 99 damage to itself.
/// </summary>
public class AttachToAllyStealthAmbush : SpecificCard
{
    public AttachToAllyStealthAmbush()
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 2;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override System.Collections.Generic.List<ShadowEraCard> GetTargets()
    {
        return GetTargets_FriendlyAllies_ForAttachment();
    }

    public override void StartTargeting()
    {
        // Targets are cleared before a new selection, so a choice left over from an earlier
        // attempt is not reused.
        MoveToCastPosition();
        targets.Clear();
        MoveCameraToPlayer();
    }

    public override bool CanCast()
    {
        // Castable only while at least one friendly ally can take the attachment.
        return GetTargets().Count > 0;
    }

    public override void OnCast()
    {
        // The draw is skipped when summonedAlready is set; the attachment then goes onto the
        // single chosen target.
        if (!parent.summonedAlready) GameModel.Draw(parent.ownerSide);
        targets[0].AttachCard(parent);
    }

    public override bool CheckHasStealth(ShadowEraCard check)
    {
        // Only the ally carrying this card is affected; every other card gets false from both
        // stealth and ambush checks.
        if (check != parent.attachedTo)
            return false;

        if (!GameModel.CheckCanUseStealth(check))
            return false;

        return true;
    }

    public override bool CheckHasAmbush(ShadowEraCard attacker)
    {
        if (attacker != parent.attachedTo)
            return false;

        return true;
    }

    public override void OnTurnStart()
    {
        // Deals 99 damage to the attachment itself at the first turn start it sees, ending its
        // effect.
        parent.Damage(99, 0f, null);
    }
}
