/*
 * Defines a 4-cost 2/6 ally whose ability, at cost 2, takes one attachment anywhere on the board
 * and returns it to hand. Targeting shows the whole board. The AI prefers an attachment owned by
 * the opposing side.
 */
using UnityEngine;
using System.Collections.Generic;

//Return target attachment to hand.
public class AttachmentRecallCard : SpecificCard {
    public AttachmentRecallCard() {}

    public override void Init() {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 4;
        parent.attack = 2;
        parent.maxHealth = 6;
    }

    public override int AbilityCost() {
        return 2;
    }

    public override int NumberOfAbilityTargets() {
        return 1;
    }

    public override bool CanUseAbility() {
        // The ability is offered only when at least one attachment exists to pick.
        return GetAbilityTargets().Count >= 1;
    }

    public override List<ShadowEraCard> GetAbilityTargets() {
        return GetTargets_AllAttachments(parent);
    }

    public override void StartTargeting() {
        MoveToCastPosition();
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
    }

    public override void OnUseAbility() {
        // Only the first chosen target is used, matching NumberOfAbilityTargets of 1.
        targets[0].ReturnToHand(true);
    }

    public override ShadowEraCard AI_PickBestTarget() {
        List<ShadowEraCard> list = GetAbilityTargets();
        for (int i = 0; i < list.Count; i++) {
            if (list[i].ownerSide != parent.ownerSide) {
                return list[i];
            }
        }
        // This falls back to the first attachment when every candidate belongs to parent's side.
        return list[0];
    }
}
