/*
 * An ability that heals the caster's hero by 4 and strips both attachments owned by other sides
 * and other negative effects. It can only be cast while there is something to fix, and the AI
 * rates it highest when the hero is below 15 health.
 */
using UnityEngine;

public class CleansingHealCard : SpecificCard {
	
	public CleansingHealCard(){}

	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
	}

	public override bool CanCast() {
		ShadowEraCard hero = GameModel.GetHero();
		// check if he's damaged
		if(hero.curHealth < hero.maxHealth) {
			return true;
		}
		// check if he's got a negative attachment
		for(int i = 0; i < hero.attachedCards.Count; i++) {
			// An attachment counts as negative when its owner differs from the hero's side.
			if(hero.attachedCards[i].ownerSide != hero.ownerSide) {
				return true;
			}
		}
		return false;
	}

	public override int NumberOfTargets() {
		return 0;
	}

	public override void OnCast() {
		MoveToCastPosition();
		MoveCameraToPlayer();

		ShadowEraCard hero = GameModel.GetHero();
		// Negative damage heals: 4 points, with the hero passed as the source.
		hero.Damage(-4, 0, GameModel.GetHero());
		
		for(int i = 0; i < hero.attachedCards.Count; i++) {
			ShadowEraCard card = hero.attachedCards[i];
			// The comparison uses ownerSide, so a card stolen to this side and attached by it is
			// kept.
			if(card.ownerSide != parent.ownerSide) {
				hero.RemoveAttachedCard(card, false);
				// Steps back because removal shifts the remaining attachments down one slot;
				// without this the next card would be skipped.
				i--;
			}
		}

		hero.RemoveNegativeEffects();
		
		MoveCastCardToGraveyard();
	}

	public override float AI_ActionScore() {
		if(!CanCast()) {
			return -100f;
		}
		if(GameModel.GetHero().curHealth < 15) {
			return 100f;
		}
		return 20f;
	}
}
