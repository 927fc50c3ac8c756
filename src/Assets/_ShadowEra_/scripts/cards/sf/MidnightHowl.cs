/*
 * Valnotec attachment ability (cost 1) that gives a friendly Valnotec ally haste. At turn end it
 * returns that ally to hand. If HandCount() is already 7 or more, or the ally has steadfast, the
 * ally stays in play and only the attachment is removed.
 */
using UnityEngine;
using System.Collections.Generic; 

public class MidnightHowl : SpecificCard
{
	public MidnightHowl() 
	{
	}
	
	// Useful for setting name, cardtype, castcost, etc.
	public override void Init() {
		parent.cardName = "Midnight Howl";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 1;
	}
	
	public override bool CanCast() {
		return GetTargets().Count > 0;
	}
	
	public override List<ShadowEraCard> GetTargets() {
		List<ShadowEraCard> retVal = new List<ShadowEraCard>();
		// Each ally carrying a card with the same cardNumber and cardSet as this one is excluded,
		// so one ally never holds two copies. The ally must also be targetable and of Valnotec
		// subtype.
		for (int side = 0; side < GameModel.AlliesCount (); side++) {
			bool canCast = false;
            ShadowEraCard ally = GameModel.GetAlly(side);
			for (int i = 0; i < ally.attachedCards.Count; i++) {
				if (ally.attachedCards[i].cardNumber == parent.cardNumber && ally.attachedCards[i].cardSet == parent.cardSet) {
					canCast = true;
				}
			}
			
			if (!canCast && ally.CanBeTargetedBy(null) && ally.cardSubType == CardSubTypeEnum.Valnotec) {
                retVal.Add(ally);
            }
        }
		return retVal;
	}
	
	public override int NumberOfTargets() {
		return 1;
	}
    
	public override void StartTargeting() {
        MoveToCastPosition();
        MoveCameraToPlayer();
    }
	
	public override void OnCast()
	{
		targets[0].AttachCard(parent);
		targets[0].BenefitFromHaste(1);
	}
	
	public override void OnTurnEnd()
	{
		// Example: with 6 cards in hand the ally returns to hand, while with 7 only the attachment
		// comes off.
		if (GameModel.HandCount() < 7 && !GameModel.CheckHasSteadfast(parent.attachedTo)) {
			ShadowEraCard cardToReturn = parent.attachedTo;
			// The ally is taken out of play before being added to hand, and ResetCard runs after
			// it is in the hand.
			GameModel.RemoveAlly(cardToReturn);
			GameModel.AddHand(cardToReturn);
			cardToReturn.ResetCard();
		}
		else {
			parent.attachedTo.RemoveAttachedCard(parent, false);
		}
	}
}
