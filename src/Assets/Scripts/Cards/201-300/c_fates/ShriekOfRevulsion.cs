/*
 * Shadow ability that destroys one attachment or Support item with 99 damage and then goes to the
 * graveyard. GetTargets starts from the attachment list built for this card and appends enemy
 * Support items, then friendly ones.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShriekOfRevulsion : SpecificCard {

	public override void Init(){
		parent.cardName = "Shriek of Revulsion";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;
	}

	public override int NumberOfTargets(){
		return 1;		
	}

	public override List<ShadowEraCard> GetTargets(){
		// The list from GetTargets_AllAttachments is extended in place with the Support items.
		List<ShadowEraCard> list = GetTargets_AllAttachments (parent);
		for(int i=0; i<GameModel.EnemyItemsCount(); i++){
			ShadowEraCard card = GameModel.GetEnemyItem(i);
			if(card.cardSubType == CardSubTypeEnum.Support){
				list.Add(card);
			}
		}
		for(int i=0; i<GameModel.ItemsCount(); i++){
			ShadowEraCard card = GameModel.GetItem(i);
			if(card.cardSubType == CardSubTypeEnum.Support){
				list.Add(card);
			}
		}
		return list;
	}

	public override void StartTargeting(){
		MoveToCastPosition ();
		targets.Clear ();
		CameraControl.MoveCamera (CameraControl.CameraPosition.All);
	}

	public override bool CanCast(){
		return GetTargets ().Count > 0; 
	}

	public override void OnCast(){
		CameraControl.MoveCamera (CameraControl.CameraPosition.All);
		// 99 damage acts as a destroy, whichever kind of target was picked.
		targets[0].Damage(99);
		MoveCastCardToGraveyard ();
	}
}
