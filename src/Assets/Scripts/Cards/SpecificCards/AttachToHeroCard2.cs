/*
 * An attachment ability that binds itself to the casting side's hero and plays a visual effect on
 * it. CanCast stops a second copy with the same number and set from going on that hero.
 */
using UnityEngine;

public class AttachToHeroCard2 : SpecificCard {
	
	public AttachToHeroCard2() {}

	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 3;
	}

	/// <summary>
	/// No target selection: the card always goes on the caster's own hero.
	/// </summary>
	public override int NumberOfTargets() {
		return 0;
	}

	public override bool CanCast() {
		ShadowEraCard hero = GameModel.GetHero();
		for(int i = 0; i < hero.attachedCards.Count; i++) {
			if(hero.attachedCards[i].cardNumber == parent.cardNumber &&
				hero.attachedCards[i].cardSet == parent.cardSet) {
				return false;
			}
		}
		return true;
	}

	public override void OnCast() {
		ShadowEraCard hero = GameModel.GetHero();
		// attachedTo is set before AttachCard so the effect below can use it as its anchor.
		parent.attachedTo = GameModel.GetHero();
		hero.AttachCard(parent);
		DoEffect("sfx/PriestBuff", parent.attachedTo, 3f);
	}
}
