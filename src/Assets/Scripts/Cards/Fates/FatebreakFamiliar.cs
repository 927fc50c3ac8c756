/*
 * Mage Homunculus ally that counters the opponent's ability cards costing 2 or less. When such a
 * card is about to be cast, it cancels the cast, sends the card to its original owner's graveyard
 * and destroys itself with 99 damage.
 */
using UnityEngine;
using System.Collections .Generic;
using SharpUnit;

public class FatebreakFamiliar : SpecificCard {

	public override void Init () {
        parent.cardName = "Fatebreak Familiar";
        parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Homunculus;
		parent.castCost = 2;
		parent.attack = 2;
		parent.maxHealth = 3;
		parent.attackType = AttackTypeEnum.Claw;
	}

	public override void OnBeforeCardCast (ShadowEraCard card, bool isAbility)
	{
        if (GameModel.CheckCanUsePassiveAbilities(parent) == false)
            return;
		if (GameModel.gameData.cancelCast)
			return;
		if (card.ownerSide == parent.ownerSide)
			return;
        // Activated abilities of cards in play (isAbility true) are ignored; only cards whose own
        // type is Ability count.
        if (card.cardType != CardTypeEnum.Ability || isAbility == true)
            return;
        if (card.castCost > 2)
            return;
        // Together with the cancelCast check, this leaves alone a cast that another effect has
        // already stopped or a trap has already answered.
        if (GameModel.gameData.trapTriggered == true)
			return;

		GameModel.gameData.cancelCast = true;
		card.ClearTargets ();
		// Ownership is restored before AddGraveyard, so the card lands in its original owner's
		// graveyard.
		card.ownerSide = card.originalOwner;
		GameModel.AddGraveyard (card);

		parent.Damage (99);
	}
}
