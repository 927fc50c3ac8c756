/*
 * Valnotec ability cast in two rounds, each picking a Valnotec ally from the graveyard. The first
 * pick goes into the deck and the second into the hand. partOneDone records which round comes
 * next. After the first round the card places itself in GameController's clicked-card fields.
 * Canceling during the second round finishes the card to the graveyard and keeps the first pick in
 * the deck.
 */
using UnityEngine;
using System.Collections.Generic; 

public class ValnotecRally : SpecificCard
{
	/// <summary>
	/// True only between the first pick and the second pick or a cancel.
	/// </summary>
	private bool partOneDone = false;
	
	public ValnotecRally() 
	{
	}
	
	// Useful for setting name, cardtype, castcost, etc.
	public override void Init() {
		parent.cardName = "Valnotec Rally";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;
	}
	
	public override int NumberOfTargets() {
		return 1;
	}
	
	public override List<ShadowEraCard> GetTargets()
	{
		List<ShadowEraCard> retVal = new List<ShadowEraCard>();
		for (int i = 0; i < GameModel.GraveyardCount(); i++) {
			ShadowEraCard card = GameModel.GetGraveyard(i);
			if (card.cardType == CardTypeEnum.Ally && card.CanBeTargetedBy(parent) && card.cardSubType == CardSubTypeEnum.Valnotec) {
				retVal.Add(card);
			}
		}
		return retVal;
	}
	
	public override bool ShowDoneInsteadOfCancel ()
	{
		// Done replaces Cancel once the first pick is made.
		return partOneDone;
	}
	
	public override bool CanBeCanceled ()
	{
		if (!partOneDone) {
			return true;
		}
		return true;
	}
	
	public override bool OnCanceled ()
	{
		// After the first pick, cancel resets the flag and sends the card to the graveyard,
		// returning false. Before it, true is returned with no change.
		if (partOneDone) {
			partOneDone = false;
			MoveCastCardToGraveyard();
			return false;
		}
		return true;
	}
	
	public override void StartTargeting() {
		ClearTargets();
        MoveToCastPosition();
    }
	
	public override void OnCast()
	{
		GraveyardListDisplay.CloseGraveyard();
		if (!partOneDone) {
			
			GameModel.RemoveGraveyard(targets[0]);
			GameModel.AddDeck(targets[0]);
			
			partOneDone = true;
			
			
			// If a clicked card is already queued, this card becomes prevClickedCard; otherwise it
			// takes the queued slot.
			if (GameController.queuedClickedCard != null) {
				GameController.prevClickedCard = parent;
			}
			else {
				GameController.queuedClickedCard = parent;
			}
		}
		else {
			GameModel.RemoveGraveyard(targets[0]);
			GameModel.AddHand(targets[0]);
			partOneDone = false;
			
			MoveCastCardToGraveyard();
		}
	}
	
	public override bool CanCast() {
		// The card is not castable while the model is simulating, whatever the graveyard holds.
		if (GameModel.isSimulating) {
			return false;
		}
		return GetTargets().Count > 0;
	}
}
