/*
 * Hunter attachment that goes on the caster's own hero for one turn: OnCast attaches it, and
 * OnTurnStart removes it again. While it is attached, CanBeTargeted can keep the hero from being
 * targeted. A second copy cannot be cast onto the same hero.
 */
using UnityEngine;

public class TemporaryHeroAttachmentCard : SpecificCard {

public override void Init () {
	parent.rarity = RarityEnum.Common;
	parent.usableBy = UsableBy.Hunter;
	parent.cardType = CardTypeEnum.Ability;
	parent.cardSubType = CardSubTypeEnum.Attachment;
	parent.castCost = 1;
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

public override bool CanBeTargeted(ShadowEraCard check, ShadowEraCard targeter) { //can target a particular card
	if (check != parent.attachedTo) {
		return true;
	}
	
	// The attached hero becomes untargetable only when CheckCanUseHidden returns true for it;
	// every other card stays targetable.
	if (!GameModel.CheckCanUseHidden(check)) {
		return true;
	}
	
	return false;
}

public override void OnCast() {
	ShadowEraCard targ = GameModel.GetHero();

	parent.attachedTo = GameModel.GetHero();

	targ.AttachCard(parent);
	DoEffect("sfx/PriestBuff",parent.attachedTo,3);
}

public override void OnTurnStart() {
	parent.attachedTo.RemoveAttachedCard(parent,false);
}

public override float AI_ActionScore() {
	if (!CanCast()) {
		return -100;
	}
	// Even when castable, the AI holds it back unless the enemy has at least one ally.
	if (GameModel.EnemyAlliesCount() == 0) {
		return -100;
	}


	return 50.0f;
}

}
