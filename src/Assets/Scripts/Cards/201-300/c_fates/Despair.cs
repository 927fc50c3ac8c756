/*
 * Shadow attachment cast on one enemy ally. On cast it moves the card at the last index of the
 * enemy deck to the graveyard, or deals 1 empty-deck damage to the enemy hero when that deck is
 * empty. While attached, it stops the ally from attacking or using abilities. The mill and both
 * restrictions are skipped when the ally is immune to enemy attachments, but the card stays
 * attached either way.
 */
using UnityEngine;
using System.Collections.Generic;

public class Despair : SpecificCard {

	public override void Init(){
		parent.cardName = "Despair";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 2;
	}

	public override bool CanCast(){
		return GetTargets().Count > 0;
	}

	public override List<ShadowEraCard> GetTargets(){
		return GetTargets_EnemyAllies_ForAttachment();
	}

	public override int NumberOfTargets(){
		return 1;		
	}

	public override void StartTargeting(){
		targets.Clear ();
		MoveToCastPosition ();
		MoveCameraToEnemy ();
	}

	public override void OnCast(){
		// The card is attached before the immunity check, so an immune ally still carries it and
		// OnTurnEnd still destroys it later.
		targets[0].AttachCard(parent);
		parent.attachedTo = targets [0];
		if(GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo)){
			return;
		}
        ShadowEraCard toDiscard = null;
        if (GameModel.EnemyDeckCount () > 0) {
            toDiscard = GameModel.GetEnemyDeck(GameModel.EnemyDeckCount() - 1);
            GameModel.RemoveDeck(toDiscard);
            GameModel.AddGraveyard(toDiscard);
		}
		else {
			GameModel.GetEnemyHero().Damage(1, 0f, null, false, true, AttackTypeEnum.EmptyDeck);			
		}
        // toDiscard stays null on the empty-deck branch, so discard-from-deck triggers fire only
        // when a card really left the deck. 1 - CurSide() is the opposing side: side 0 casting
        // gives 1.
        if (toDiscard != null) {
            GameModel.OnDiscardFromDeck(1 - GameModel.CurSide());			
        }
	}

	public override bool CanAttack(ShadowEraCard card) {
		// Only the ally carrying this card is blocked; every other card is allowed.
		if(card!=parent.attachedTo){
			return true;
		}
		if(GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo)){
			return true;
		}
		return false;
	}
	
	public override bool CheckCanUseAbilities (ShadowEraCard card)
	{
		if(card!=parent.attachedTo){
			return true;
		}
		if(GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo)){
			return true;
		}
		return false;
	}

	public override void OnTurnEnd(){
		// It returns during the owner's turns, so the 99 self-damage lands at the end of the
		// opposing side's turn.
		if (GameModel.CurSide () == parent.ownerSide) {
			return;		
		}

		parent.Damage(99, 0f, null);		
	}
}
