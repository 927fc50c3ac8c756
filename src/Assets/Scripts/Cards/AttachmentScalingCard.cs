/*
 * Defines a 3-cost 1/4 Electric Homunculus ally whose attack and health each grow by the number of
 * cards attached to it. Attach and detach notifications recompute both values. When it is
 * destroyed, its own side's attachments go back to hand while there is room. Each effect runs only
 * while parent's passives are allowed.
 */
using UnityEngine;

public class AttachmentScalingCard : SpecificCard {
    public AttachmentScalingCard() {}

    public override void Init() {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Homunculus;
        parent.attackType = AttackTypeEnum.Electric;
        parent.castCost = 3;
        parent.attack = 1;
        parent.maxHealth = 4;
    }

    public override int GetAttackValueChange(ShadowEraCard card) {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
            return 0;
        if (card != parent)
            return 0;
        // Example: with 2 attachments, attack goes from 1 to 3 and health from 4 to 6.
        return parent.AttachedCardsCount();
    }

    public override int GetHealthValueChange(ShadowEraCard card) {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
            return 0;
        if (card != parent)
            return 0;
        return parent.AttachedCardsCount();
    }

    /// <summary>
    /// No attachedTo check is made here, unlike OnCardDetached, so any attach notification triggers
    /// a recompute.
    /// </summary>
    public override void OnCardAttached(ShadowEraCard attachedCard) {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
            return;
        parent.UpdateAttack();
        parent.UpdateHealth();
    }

    public override void OnCardDetached(ShadowEraCard attachedTo, ShadowEraCard removed, bool dontKill) {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
            return;
        if (attachedTo != parent)
            return;
        parent.UpdateAttack();
        parent.UpdateHealth();
    }

    public override void OnDestroyed(ShadowEraCard check) {
        if (check != parent)
            return;
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
            return;

        // The hand-size check is repeated for each card, so returns stop once the hand is full and
        // the remaining cards stay attached. Card 126 of the Crystals set and cards owned by the
        // other side are never returned.
        for (int i = 0; i < parent.attachedCards.Count; i++) {
            ShadowEraCard card = parent.attachedCards[i];
            if (card.ownerSide == parent.ownerSide && GameModel.HandCount(parent.ownerSide) < GameModel.MaxHandSize(parent.ownerSide) && !card.IsCardNumber(126, CardSet.Crystals)) {
                card.ReturnToHand(false);
                // Stepping i back relies on ReturnToHand removing the card from attachedCards, so
                // that the next card shifts into index i.
                i--;
            }
        }
    }
}
