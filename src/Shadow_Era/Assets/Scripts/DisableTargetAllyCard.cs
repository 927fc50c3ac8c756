/*
 * An ally that, on entering play, may disable one enemy ally with a countdown of 1. A target is
 * offered only when the opponent has at least as many resources as this side.
 */
using UnityEngine;
using System.Collections.Generic;

public class DisableTargetAllyCard : SpecificCard {	
	public DisableTargetAllyCard() {
	}

	public override void Init() {
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 4;
	}
	
	public override int NumberOfTargets() {
		// For example, enemy 3 against own 2 gives one target; enemy 2 against own 3 gives none.
		if (GameModel.EnemyResourcesCount() >= GameModel.ResourcesCount()) {
			return 1;
		}
		
		return 0;
	}
	
    public override List<ShadowEraCard> GetTargets() {
    	return GetTargets_EnemyAllies_ForDisable();
    }

    public override bool CanCast() {
        return true;
    }
	
    public override void OnCast() {
    	if (targets.Count > 0) {
			targets[0].Disable(1);
		}
		
		GameModel.AddAlly(parent);
    	
        // Clearing targets after the ally is added keeps this cast's target from carrying into the
        // next cast.
        targets.Clear();
    }
}
