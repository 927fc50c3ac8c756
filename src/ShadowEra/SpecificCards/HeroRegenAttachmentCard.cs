/*
 * An attachment ability for the caster's hero. At each turn start it heals that hero by 2 while
 * the current side has no allies and the hero is below maximum health. CanCast refuses while the
 * hero already carries card 119 from set 0.
 */
using UnityEngine;

public class HeroRegenAttachmentCard : SpecificCard {
	
	public int turnCount;

	public HeroRegenAttachmentCard() {}

	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 4;
	}

	public override int NumberOfTargets() {
		return 0;
	}

	public override bool CanCast() {
		ShadowEraCard hero = GameModel.GetHero();
		for(int i = 0; i < hero.attachedCards.Count; i++) {
			if(hero.attachedCards[i].cardNumber == 119 &&
			   hero.attachedCards[i].cardSet == 0) {
				return false;
			}
		}
		return true;
	}

	public override void OnCast() {
		ShadowEraCard hero = GameModel.GetHero();
		hero.AttachCard(parent);
	}

	public override void OnTurnStart() {
		// Both checks use the current side's allies and hero; the heal is negative damage with the
		// hero as its source.
		if(GameModel.AlliesCount() == 0 &&
		   GameModel.GetHero().curHealth < GameModel.GetHero().maxHealth) {
			GameModel.GetHero().Damage(-2, 0f, GameModel.GetHero());
		}
	}
}
