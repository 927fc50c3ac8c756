/*
 * A one-target ability that picks a card from either graveyard, removes every card with the same
 * number and set from the graveyard that GetGraveyard or GetEnemyGraveyard lists, and heals the
 * hero by the count removed. GetTargets gathers candidates from both graveyards. OnCast closes the
 * graveyard display, purges, heals and then moves itself to the graveyard.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class PurgeGraveyardHealer : SpecificCard {
	public PurgeGraveyardHealer() {

	}

	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;
	}

	public override int NumberOfTargets() {
		return 1;
	}

	public override bool CanCast() {
		return (GetTargets().Count > 0);
	}

	public override List<ShadowEraCard> GetTargets() {
		List<ShadowEraCard> ret = new List<ShadowEraCard>();
		// Own graveyard first, then the enemy's. Cards that fail CanBeTargetedBy against the hero
		// are left out, and an empty result makes CanCast false.
		for(int i=0;i<GameModel.GraveyardCount();i++) {
			ShadowEraCard check = GameModel.GetGraveyard(i);
			if (check.CanBeTargetedBy(GameModel.GetHero())) {
				ret.Add(check);
			}
		}
		for(int i=0;i<GameModel.EnemyGraveyardCount();i++) {
			ShadowEraCard check = GameModel.GetEnemyGraveyard(i);
			if (check.CanBeTargetedBy(GameModel.GetHero())) {
				ret.Add(check);
			}
		}
		return ret;
	}

	public override void StartTargeting() {
		MoveToCastPosition();
	}

	public override void OnCast() {
		GraveyardListDisplay.CloseGraveyard();
		int cardId = targets[0].cardNumber;
		CardSet cardSet = targets[0].cardSet;
		int storeHealth = 0;
		// The target's ownerSide picks the graveyard to search. The target itself matches, so it
		// also counts toward the heal.
		if (targets[0].ownerSide == GameModel.CurSide()) {
			for(int i=0;i<GameModel.GraveyardCount();i++) {
				ShadowEraCard check = GameModel.GetGraveyard(i);
				if (check.cardNumber == cardId && check.cardSet == cardSet) {
					GameModel.RemoveGraveyard(check);
					if (check.gameObject != null) {
						Object.Destroy(check.gameObject);
					}
					// The loop re-reads slot i after a removal, so stepping back re-checks the
					// card that moved into it; without this, adjacent matches would be skipped.
					// Three matches at slots 0, 1 and 2 give storeHealth 3.
					i--;
					storeHealth++;
				}
			}
		} else {
			for(int i=0;i<GameModel.EnemyGraveyardCount();i++) {
				ShadowEraCard check = GameModel.GetEnemyGraveyard(i);
				if (check.cardNumber == cardId && check.cardSet == cardSet) {
					GameModel.RemoveGraveyard(check);
					if (check.gameObject != null) {
						Object.Destroy(check.gameObject);
					}
					i--;
					storeHealth++;
				}
			}
		}
		ShadowEraCard hero = GameModel.GetHero();
		hero.GainHealth(storeHealth);
		MoveCastCardToGraveyard();
	}
}
