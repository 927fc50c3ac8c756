/*
 * A Shadow Homunculus ally that, when cast, may remove one ally from either graveyard from the
 * game and gain +1 attack and +1 health. GetTargets builds the candidate list, and NumberOfTargets
 * asks for a target only when that list is non-empty. OnCast consumes the chosen target before
 * putting the card into play.
 */
using UnityEngine;
using System.Collections.Generic;

public class GraveyardAbsorbCard : SpecificCard {	
	public GraveyardAbsorbCard() {
	}

	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Homunculus;
		parent.attackType = AttackTypeEnum.Claw;
		parent.castCost = 1;
		parent.attack = 1;
		parent.maxHealth = 1;
	}

    public override bool CanCast() {
		return true;
    }

	public override int NumberOfTargets() {
		if (GetTargets().Count > 0) {
			return 1;
		}
		
		return 0;
	}

	public override List<ShadowEraCard> GetTargets() {
    	List<ShadowEraCard> res = new List<ShadowEraCard>();
		
    	for (int i = 0; i < GameModel.GraveyardCount(); i++) {
    		ShadowEraCard target = GameModel.GetGraveyard(i);
			
			// Only Ally cards that allow targeting by this card qualify, listing the own graveyard
			// first and then the enemy's.
			if ( target.cardType == CardTypeEnum.Ally && target.CanBeTargetedBy(parent) ) {
				res.Add(target);
			}
    	}
    	
    	for (int i = 0; i < GameModel.EnemyGraveyardCount(); i++) {
    		ShadowEraCard target = GameModel.GetEnemyGraveyard(i);
			
			if ( target.cardType == CardTypeEnum.Ally && target.CanBeTargetedBy(parent) ) {
				res.Add(target);
			}
    	}
    	
    	return res;
    }
    
    public override void StartTargeting() {
		MoveToCastPosition();
		
		MoveCameraToAll();
    }

    public override void OnCast() {
		if (targets.Count > 0) {
			// The graveyard view is closed before the chosen card is removed from the game.
			GraveyardListDisplay.CloseGraveyard();
		
			GameModel.RemoveFromTheGame(targets[0]);
		
			parent.GainBaseAttack(1);
		    parent.GainHealth(1);
		}
		
		// With no target the card still enters play, keeping its base stats.
		GameModel.AddAlly(parent);
		
        targets.Clear();
	}
}
