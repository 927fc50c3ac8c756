using UnityEngine;
using System.Collections.Generic;

public class EnemyAllyAttachmentCard : SpecificCard {
    public EnemyAllyAttachmentCard() {
    }

    public override void Init() {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 2;
    }

    public override int NumberOfTargets() {
        return 1;
    }

    public override List<ShadowEraCard> GetTargets() {
        // Candidates come from enemy allies that can take an attachment.
        return GetTargets_EnemyAllies_ForAttachment();
    }

    public override bool CanCast() {
        return GetTargets().Count > 0;
    }

    public override void OnCast() {
        // The checks below all key off parent.attachedTo, which this attachment sets.
        targets[0].AttachCard(parent);
    }

    /// <summary>
    /// Returning false strips Protector from the attached ally. Every other card is unaffected.
    /// </summary>
    public override bool CheckCanUseProtector(ShadowEraCard check) {
        //only can't use Protector on this ally
        if (check != parent.attachedTo)
            return true;

        //an ally immune to enemy attachments keeps Protector
        if (GameModel.CheckImmuneToEnemyAttachments(check))
            return true;

        return false;
    }

    /// <summary>
    /// Same rule as CheckCanUseProtector, applied to Defender.
    /// </summary>
    public override bool CheckCanUseDefender(ShadowEraCard check) {
        //only can't use defender on this ally
        if (check != parent.attachedTo)
            return true;

        //an ally immune to enemy attachments keeps defender
        if (GameModel.CheckImmuneToEnemyAttachments(check))
            return true;

        return false;
    }

    public override bool CanBeTargeted(ShadowEraCard check, ShadowEraCard targeter) {
        //only affects the ally this is attached to
        if (check != parent.attachedTo)
            return true;

        //an ally immune to enemy attachments is unaffected
        if (GameModel.CheckImmuneToEnemyAttachments(check))
            return true;

        // The ally cannot be targeted during its owner's turn. The opponent can still target it on
        // their own turn.
        if (check.ownerSide == GameModel.CurSide())
            return false;
        return true;
    }
}
