/*
 * Attachment for one of the caster's own allies that lacks a copy. It grants haste 1 on cast and
 * removes itself at the end of the turn. GetTargets looks only at the current player's allies,
 * unlike the attachments here that target both sides.
 */
using UnityEngine;
using System.Collections.Generic;

public class WillToFight : SpecificCard {
	public WillToFight(){}
	public override void Init(){
		parent.cardName = "Will to Fight";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Neutral;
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
			// Targetability is checked with null.
			if(!hasMyCardAlready&&card.CanBeTargetedBy(null))list.Add(card);
		}
		return list;
	}
	public override int NumberOfTargets(){
		return 1;
	}
	public override void StartTargeting(){
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	public override void OnCast(){
		targets[0].AttachCard(parent);
		// Haste is granted once, when cast; the attachment carries no modifier methods of its own.
		targets[0].BenefitFromHaste(1);
	}
	public override void OnTurnEnd () {
		// Detaches itself at turn end, passing false to RemoveAttachedCard.
		parent.attachedTo.RemoveAttachedCard(parent,false);
	}
}
