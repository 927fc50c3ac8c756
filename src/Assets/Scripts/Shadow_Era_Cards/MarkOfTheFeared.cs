/*
 * Shadow attachment that goes on one ally from either side that has no copy yet, giving it +3
 * attack and -3 health. The modifier methods answer only for the card it is attached to. An
 * enemy-owned ally that is immune to enemy attachments gets no change. OnCast recomputes attack
 * and health right after attaching so the new values take effect at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class MarkOfTheFeared : SpecificCard {
	public MarkOfTheFeared(){}
	public override void Init(){
		parent.cardName = "Mark of the Feared";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 3;
	}
	public override bool CanCast(){
		return GetTargets().Count>0;
	}
	public override List<ShadowEraCard> GetTargets(){
		List<ShadowEraCard> list = new List<ShadowEraCard>();
		for(int i=0;i<GameModel.AlliesCount();i++){
			bool hasMyCardAlready = false;
			ShadowEraCard card = GameModel.GetAlly(i);
			for(int j=0;j<card.attachedCards.Count;j++){
				if(card.attachedCards[j].cardNumber==parent.cardNumber&&card.attachedCards[j].cardSet==parent.cardSet)hasMyCardAlready = true;
			}
			// The selection covers both sides, matches copies by number and set, and asks
			// targetability with null.
			if(!hasMyCardAlready&&card.CanBeTargetedBy(null))list.Add(card);
		}
		for(int i=0;i<GameModel.EnemyAlliesCount();i++){
			bool hasMyCardAlready = false;
			ShadowEraCard card = GameModel.GetEnemyAlly(i);
			for(int j=0;j<card.attachedCards.Count;j++){
				if(card.attachedCards[j].cardNumber==parent.cardNumber&&card.attachedCards[j].cardSet==parent.cardSet)hasMyCardAlready = true;
			}
			if(!hasMyCardAlready&&card.CanBeTargetedBy(null))list.Add(card);
		}
		return list;
	}
	public override int NumberOfTargets(){
		return 1;
	}
	public override void StartTargeting(){
		MoveToCastPosition();
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
	}
	public override void OnCast(){
		targets[0].AttachCard(parent);
		// Without these updates the ally would keep its old totals until something else triggered
		// a recompute.
		targets[0].UpdateAttack();
		targets[0].UpdateHealth();
	}
	public override int GetAttackValueChange(ShadowEraCard card){
		if(card!=parent.attachedTo)return 0;
		// Immunity is considered only when the ally belongs to the other side; on the caster's own
		// ally the +3 always applies.
		if(parent.attachedTo.ownerSide!=parent.ownerSide){
			if(GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo))return 0;
		}
		return 3;
	}
	public override int GetHealthValueChange(ShadowEraCard card){
		if(card!=parent.attachedTo)return 0;
		if(parent.attachedTo.ownerSide!=parent.ownerSide){
			if(GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo))return 0;
		}
		// Example: a 2 attack, 4 health ally becomes 5 attack, 1 health; an ally with 3 health or
		// less drops to 0 or below.
		return -3;
	}
}
