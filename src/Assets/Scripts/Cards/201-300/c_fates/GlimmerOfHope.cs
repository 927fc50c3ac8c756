/*
 * Two-phase Human ability that cannot be cancelled and is disabled during simulation. The first
 * OnCast records the hand, draws three cards and re-queues this card so OnCast runs again. The
 * next two passes each discard one newly drawn card. partOneDone, picked and handCards carry state
 * between the passes, and the last pass resets them and sends the card to the graveyard.
 */
using UnityEngine;
using System.Collections.Generic;

using SharpUnit; 

public class GlimmerOfHope : SpecificCard {

	/// <summary>
	/// False before the draw phase. While it is true, NumberOfTargets asks for one hand card.
	/// </summary>
	bool partOneDone;
	/// <summary>
	/// Discards made in the current cast. The second discard ends the cast.
	/// </summary>
	int picked;
	/// <summary>
	/// Snapshot of the hand taken before the draws. GetTargets excludes these cards, so only the
	/// drawn ones can be discarded.
	/// </summary>
	List<ShadowEraCard> handCards;

	public override void Init(){
		parent.cardName = "Glimmer of Hope";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;
	}

	public override bool CanBeCanceled () 
	{
		return false;
	}

	public override int NumberOfTargets(){
		if (GameModel.isSimulating) {
			return 0;		
		}
		if (!partOneDone) {
			return 0;
		}
		return 1;
	}

	public override bool CanCast(){
		if (GameModel.isSimulating) {
			return false;		
		}

		if (!partOneDone) {
			// The first phase needs the hand at no more than two below the maximum: with a maximum
			// of 7, a hand of 6 blocks the cast and a hand of 5 allows it. The deck must also hold
			// at least three cards.
			if(GameModel.HandCount() > GameModel.MaxHandSize()-2){
				return false;
			}
			if(GameModel.DeckCount()<3){
				return false;
			}
		}

		return true;
	}

	public override void StartTargeting(){
		targets.Clear ();
		MoveToCastPosition ();
		MoveCameraToPlayer ();
	}

	public override List<ShadowEraCard> GetTargets(){
		List<ShadowEraCard> result = new List<ShadowEraCard> ();

		for(int i=0; i<GameModel.HandCount(); i++){
			if(!handCards.Contains(GameModel.GetHand(i))){
				result.Add(GameModel.GetHand(i));
			}
		}

		return result;
	}

	public override void OnCast(){
		if (!partOneDone) {
			handCards = new List<ShadowEraCard>();
			for(int i=0; i<GameModel.HandCount(); i++){
				handCards.Add(GameModel.GetHand (i));
			}
			GameModel.Draw (parent.ownerSide);
			GameModel.Draw (parent.ownerSide);
			GameModel.Draw (parent.ownerSide);
			//moving the card to the active zone doesn't trigger the successive move storyboard
			//manually set the prevclickedcard prop so that it works
			partOneDone = true;
			if (GameController.queuedClickedCard != null) {
				GameController.prevClickedCard = parent;
			} else {
				GameController.queuedClickedCard = parent;
			}
		} else {
			MoveCameraToAll ();
			GameModel.RemoveHand (targets [0]);
			GameModel.AddGraveyard (targets [0]);
			GameModel.OnDiscardFromHand(parent.ownerSide);
			picked++;
			// After the first discard the card re-queues itself for another pass. The second
			// discard resets the state, so a later cast starts again at the draw phase.
			if(picked == 1){
				//manually set the prevclickedcard prop so that it works
				if (GameController.queuedClickedCard != null) {
					GameController.prevClickedCard = parent;
				} else {
					GameController.queuedClickedCard = parent;
				}
			}else{
				partOneDone = false;
				picked = 0;
				MoveCastCardToGraveyard ();
			}
		}
	}
}
