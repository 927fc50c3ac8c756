/*
 * Human ability that returns one ally without Steadfast, friendly or enemy, to its original
 * owner's hand; that owner then draws two cards. GetTargets offers only allies whose owner's hand
 * has room. OnCast restores ownership before moving the card, so the ally and the draws go to the
 * same side.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoadLessTraveled : SpecificCard {

	public override void Init(){

		parent.cardName = "Road Less Traveled";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
	}

	public override int NumberOfTargets(){
		return 1;		
	}

	public override bool CanCast(){
		if(GetTargets().Count>0) return true;
		return false;
	}

	public override List<ShadowEraCard> GetTargets(){
		List<ShadowEraCard> list = new List<ShadowEraCard> ();
		for(int i=0; i<GameModel.AlliesCount(); i++){
			ShadowEraCard c = GameModel.GetAlly(i);
			if(GameModel.CheckHasSteadfast(c)) continue;
			// Casting takes this card out of the caster's hand, so one slot counts as freed. With
			// a maximum of 7 and a hand of 7, 6 < 7 still qualifies.
			if(c.originalOwner == parent.ownerSide){
				if(GameModel.HandCount()-1 < GameModel.MaxHandSize())
					list.Add(c);
			}else{
				// Allies owned by the other side need a real free slot in that side's hand.
				if(GameModel.HandCount(c.originalOwner) < GameModel.MaxHandSize(c.originalOwner))
					list.Add(c);
			}
		}
		for(int i=0; i<GameModel.EnemyAlliesCount(); i++){
			ShadowEraCard c = GameModel.GetEnemyAlly(i);
			if(GameModel.CheckHasSteadfast(c)) continue;
			if(c.originalOwner == parent.ownerSide){
				// Enemy allies also have to be targetable by this card; the friendly loop does not
				// check this.
				if(c.CanBeTargetedBy(parent) && GameModel.HandCount(c.originalOwner)-1 < GameModel.MaxHandSize(c.originalOwner)){
					list.Add(c);
				}
			}else{
				if(c.CanBeTargetedBy(parent) && GameModel.HandCount(c.originalOwner) < GameModel.MaxHandSize(c.originalOwner)){
					list.Add(c);
				}
			}
		}
		return list;
	}

	public override void StartTargeting(){
		targets.Clear ();
		MoveToCastPosition ();
		CameraControl.MoveCamera (CameraControl.CameraPosition.All);
	}

	public override void OnCast(){
		BlockInput (1f);
		CameraControl.MoveCamera (CameraControl.CameraPosition.All);
		
		int numCards = 2;
		GameModel.RemoveAlly (targets [0]);
		// originalOwner is restored before AddHand and Draw, so an ally under another side's
		// control and the two draws go to its real owner.
		targets [0].ownerSide = targets [0].originalOwner;
		GameModel.AddHand (targets [0]);
		targets [0].ResetCard ();

		for (int i = 0; i < numCards; i++) {
			GameModel.Draw (targets [0].ownerSide);
		}

		MoveCastCardToGraveyard ();

		BlockInput (1f);
	}
}
