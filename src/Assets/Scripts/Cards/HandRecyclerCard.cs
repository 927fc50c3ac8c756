/*
 * Defines a 3-cost 1/5 ally that gains haste on its own summon unless card 89 of the Prophecies
 * set is attached to it. For a cost of 1 it shuffles one card from hand back into a deck, then
 * draws a card for parent's side.
 */
using UnityEngine;
using System.Collections.Generic;

public class HandRecyclerCard : SpecificCard {
    public HandRecyclerCard() {}

    public override void Init() {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 3;
        parent.attack = 1;
        parent.maxHealth = 5;
    }

    public override void OnSummoned(ShadowEraCard card) {
        if (card != parent)
            return;

        for (int i = 0; i < parent.attachedCards.Count; i++) {
            // Finding card 89 of the Prophecies set among the attachments returns early, so no
            // haste is granted.
            if (parent.attachedCards[i].cardNumber == 89 && parent.attachedCards[i].cardSet == CardSet.Prophecies) {
                return;
            }
        }
        parent.BenefitFromHaste(0);
    }

    public override bool CanUseAbility() {
        return GetAbilityTargets().Count > 0;
    }

    public override int AbilityCost() {
        return 1;
    }

    public override int NumberOfAbilityTargets() {
        return 1;
    }

    public override void StartTargeting() {
        MoveToCastPosition();
        // Targets chosen earlier are cleared before the player picks a card from hand.
        targets.Clear();
        MoveCameraToPlayer();
    }

    public override List<ShadowEraCard> GetAbilityTargets() {
        List<ShadowEraCard> ret = new List<ShadowEraCard>();
        for (int i = 0; i < GameModel.HandCount(); i++) {
            ret.Add(GameModel.GetHand(i));
        }
        return ret;
    }

    public override void OnUseAbility() {
        GameModel.RemoveHand(targets[0]);
        // ownerSide is set back to originalOwner before AddDeck, and the shuffle uses
        // originalOwner's deck, so a card that changed sides is treated as its original owner's.
        targets[0].ownerSide = targets[0].originalOwner;
        GameModel.AddDeck(targets[0]);
        // Example: decks of 20 and 18 cards with heroes at 25 and 30 health give 93, which is
        // passed to ShuffleDeck.
        int val = GameModel.DeckCount() + GameModel.EnemyDeckCount() + GameModel.GetHero().curHealth + GameModel.GetEnemyHero().curHealth;
        GameModel.ShuffleDeck(targets[0].originalOwner, val);
        GameModel.Draw(parent.ownerSide);
    }
}
