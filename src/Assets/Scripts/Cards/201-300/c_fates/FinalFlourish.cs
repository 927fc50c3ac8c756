/*
 * Human ability with two targets, picked in order. The first is a friendly ally that is wounded or
 * exhausted and can be damaged; it is killed with 99 damage credited to the player's hero. The
 * second is an enemy ally that takes 3 damage from this card. GetTargets switches lists by how
 * many targets are already chosen.
 */
using UnityEngine;
using System.Collections.Generic;

public class FinalFlourish : SpecificCard {

	public override void Init(){
		parent.cardName = "Final Flourish";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 1;
	}

	public override bool CanCast(){
		if(GetFriendlyAllyToKill().Count>0 && GetTargets_AllEnemies().Count>0) return true;
		return false;
	}

	public override int NumberOfTargets(){
		return 2;		
	}

	List<ShadowEraCard> GetFriendlyAllyToKill(){
		List<ShadowEraCard> list = new List<ShadowEraCard> ();
		for(int i=0; i<GameModel.AlliesCount(); i++){
			ShadowEraCard card = GameModel.GetAlly(i);
			if(card.CanBeTargetedBy(parent) && card.CanBeDamaged(false)){
				// Only wounded or exhausted allies qualify, so a full-health, ready ally is not
				// offered.
				if(card.curHealth < card.maxHealth || card.isExhausted){
					list.Add(card);
				}
			}
		}
		return list;
	}

	public override List<ShadowEraCard> GetTargets(){
		// An empty target list means the first pick. Once one target is chosen, the camera moves
		// to the enemy side for the second.
		if(targets.Count == 0){
			return GetFriendlyAllyToKill();
		}
		MoveCameraToEnemy ();
		return GetTargets_EnemyAllies();
	}

	public override void StartTargeting(){
		MoveToCastPosition ();
		targets.Clear ();
		MoveCameraToPlayer ();
	}

	public override void OnCast(){
		targets[0].Damage(99,2f,GameModel.GetHero());
		// The second hit happens only when a second target is in the list.
		if(targets.Count > 1){
		targets[1].Damage(3,0.5f,parent,false,false);
		}
		MoveCastCardToGraveyard ();
	}
}
