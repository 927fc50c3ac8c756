/*
 * Ability that destroys up to two item cards costing 4 or less from either side. StartTargeting
 * clears earlier choices and GetTargets offers matching items not yet chosen. OnCast destroys each
 * chosen item that GameModel allows to be destroyed, then sends this card to the graveyard.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DawnRaid : SpecificCard {
	public DawnRaid(){}
	public override void Init(){
		parent.cardName = "Dawn Raid";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 5;
	}
	public override int NumberOfTargets(){
		return 2;
	}
	public override List<ShadowEraCard> GetTargets(){
		List<ShadowEraCard> list = new List<ShadowEraCard>();
		for(int i=0;i<GameModel.ItemsCount();i++){
			ShadowEraCard card = GameModel.GetItem(i);
			// Own items skip the CanBeTargetedBy check that enemy items must pass; excluding cards
			// already in targets keeps the second pick from repeating the first.
			if(card.castCost<=4&&card.cardType==CardTypeEnum.Item&&!targets.Contains(GameModel.GetItem(i)))list.Add(card);
		}
		for(int i=0;i<GameModel.EnemyItemsCount();i++){
			ShadowEraCard card = GameModel.GetEnemyItem(i);
			if(card.CanBeTargetedBy(parent)&&card.castCost<=4&&card.cardType==CardTypeEnum.Item&&!targets.Contains(GameModel.GetEnemyItem(i)))list.Add(card);
		}
		return list;
	}
	public override bool CanCast(){
		return GetTargets().Count > 0;
	}
	public override void OnCast () {
		if(GameModel.CheckCanItemBeDestroyed(targets[0])){
			targets[0].DestroyCard();
		}
		// A cast with only one chosen item is valid, because the second destroy runs only when two
		// targets are present.
		if(targets.Count==2 && GameModel.CheckCanItemBeDestroyed(targets[1])){
			targets[1].DestroyCard();
		}
		MoveCastCardToGraveyard();
	}
	public override void StartTargeting(){
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToAll();
	}
}
