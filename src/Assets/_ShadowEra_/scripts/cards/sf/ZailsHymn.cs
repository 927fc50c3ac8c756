/*
 * Priest attachment ability (cost 3) placed on an enemy ally. While attached, CanAttack stops that
 * ally from attacking unless it is immune to enemy attachments. On detach, a host that is still in
 * play and alive, lacks steadfast and is not immune is reset, removed from play, given back to its
 * original owner, and put into that owner's deck ahead of the cards already there.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZailsHymn : SpecificCard
{
	public ZailsHymn() 
	{
	}
	
	// Useful for setting name, cardtype, castcost, etc.
	public override void Init() {
		parent.cardName = "Zail's Hymn";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 3;
	}
	
	public override bool CanCast() {
		return GetTargets().Count > 0;
	}
	
	public override List<ShadowEraCard> GetTargets() {
		return GetTargets_EnemyAllies_ForAttachment();
	}
	
	public override int NumberOfTargets() {
		return 1;
	}
    
	public override void StartTargeting() {
		targets.Clear();
        MoveToCastPosition();
        MoveCameraToEnemy();
    }
	
	public override void OnCast() {
		targets[0].AttachCard(parent);
		parent.attachedTo = targets[0];
	}
	
	public override bool CanAttack(ShadowEraCard card) {
		// Any card other than the host may attack, and the host may attack only when it is immune
		// to enemy attachments.
		if (card != parent.attachedTo) {
			return true;
		}
		if (GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo)) {
			return true;
		}
		return false;
	}
	
	public override void Detatch(bool dontKill, bool parentLeftPlay) {
		//detatch from whatever this is attatched to
		if (parent.gameObject) {
			parent.gameObject.transform.parent = null;
		}
		ShadowEraCard attatchedTo = parent.attachedTo;
		attatchedTo.attachedCards.Remove(parent);
		if (!dontKill) {
			parent.DestroyCard();
		}
		
		// Nothing more happens if the host left play, died, has steadfast or is immune.
		if (GameModel.StillInPlayAndAlive(attatchedTo) && !GameModel.CheckHasSteadfast(attatchedTo)) {
			if (GameModel.CheckImmuneToEnemyAttachments(attatchedTo)) {
				return;
			}
		
			attatchedTo.ResetCard();
			GameModel.RemoveAlly(attatchedTo);
			attatchedTo.ownerSide = attatchedTo.originalOwner;
			
			// CurSide is switched to the host's owner so the side-less deck calls below act on
			// that deck, then restored afterwards.
			int prevSide = GameModel.CurSide();
			GameModel.SetCurSide(attatchedTo.ownerSide);
			
			List<ShadowEraCard> decksToShuffle = new List<ShadowEraCard>();
			// Taking index 0 until the deck is empty keeps the list in deck order. The host is
			// added first and the old cards follow in that same order.
			while (GameModel.DeckCount() > 0) {
				ShadowEraCard card = GameModel.GetDeck(0);
				decksToShuffle.Add(card);
				GameModel.RemoveDeck(card);
			}
			
			GameModel.AddDeck(attatchedTo);
			for (int i = 0; i < decksToShuffle.Count; i++) {
				GameModel.AddDeck(decksToShuffle[i]);
			}
			
			GameModel.SetCurSide(prevSide);
			
			UpdateHand();
		}
	}
}
