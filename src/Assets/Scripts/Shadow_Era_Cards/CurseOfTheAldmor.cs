/*
 * Attachment placed on one ally of either side that does not already carry a copy. At each turn
 * end it takes one shadow energy from the hero of the side it is attached to. If that hero has
 * none left, the attached ally is dealt 99 damage instead. GetTargets feeds both CanCast and the
 * targeting step, so casting is blocked when no ally qualifies.
 */
using UnityEngine;
using System.Collections.Generic;

public class CurseOfTheAldmor : SpecificCard {
	public CurseOfTheAldmor(){}
	public override void Init(){
		parent.cardName = "Curse of the Aldmor";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 2;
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
				// hasMyCardAlready stays true once any attached card matches both number and set;
				// the loop keeps running but cannot clear it.
				if(card.attachedCards[j].cardNumber==parent.cardNumber&&card.attachedCards[j].cardSet==parent.cardSet)hasMyCardAlready = true;
			}
			// CanBeTargetedBy is asked with null rather than with this card.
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
	}
	public override void OnTurnEnd(){
		// The immunity check runs for the attached ally whichever side owns it, and when it passes
		// the turn end does nothing.
		if(GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo))return;
		// Example: with hero energy 2, the curse lowers it to 1 and then to 0, and on the third
		// turn end the ally takes 99 damage.
		if(GameModel.GetHero(parent.attachedTo).shadowEnergy==0){
			parent.attachedTo.Damage(99,0.5f,parent,false,false,AttackTypeEnum.None);
		}else{
			GameModel.GetHero(parent.attachedTo).SetShadowEnergy(GameModel.GetHero(parent.attachedTo).shadowEnergy-1);
		}
	}
}
