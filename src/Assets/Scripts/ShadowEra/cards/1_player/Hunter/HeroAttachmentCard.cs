/*
 * Hunter attachment with no targets that attaches itself to the caster's hero. CanCast refuses a
 * second copy already on the hero, matched by cardNumber and cardSet. OnCast sets attachedTo
 * before adding the card to the hero's list and playing the effect.
 */
using UnityEngine;

public class HeroAttachmentCard : SpecificCard {

public override void Init () {
	parent.rarity = RarityEnum.Uncommon;
	parent.usableBy = UsableBy.Hunter;
	parent.cardType = CardTypeEnum.Ability;
	parent.cardSubType = CardSubTypeEnum.Attachment;
	parent.castCost = 5;
}

public override int NumberOfTargets() {
	return 0;
}

public override bool CanCast() {
	ShadowEraCard targ = GameModel.GetHero();
	
	//check to see if we've already attached one of these
	for (int j=0; j<targ.attachedCards.Count; j++) {
		if (targ.attachedCards[j].cardNumber == parent.cardNumber && targ.attachedCards[j].cardSet == parent.cardSet) {
			return false; //already have one
		}
	}
	return true;
}

public override void OnCast() {
	ShadowEraCard targ = GameModel.GetHero();

	parent.attachedTo = GameModel.GetHero();

	targ.AttachCard(parent);
	DoEffect("sfx/PriestBuff",parent.attachedTo,3);
}



}
