/*
 * Hunter attachment for friendly bow weapons that adds 1 to the attack of whatever card holds it.
 * GetTargets keeps only Weapon items with Bow attack type that carry no copy of this card, matched
 * by cardNumber and cardSet. CanCast needs at least one of them.
 */
using UnityEngine;
using System.Collections.Generic; 

public class BowAttachmentCard : SpecificCard {

public override void Init () {
	parent.rarity = RarityEnum.Common;
	parent.usableBy = UsableBy.Hunter;
	parent.cardType = CardTypeEnum.Ability;
	parent.cardSubType = CardSubTypeEnum.Attachment;
	parent.castCost = 2;
}

public override bool CanCast() {
	return GetTargets().Count > 0;
}

public override int NumberOfTargets() {
	return 1;
}

public override void StartTargeting() {
	targets.Clear();
	MoveToCastPosition();
	CameraControl.MoveCamera(CameraControl.CameraPosition.Player);
}

public override List<ShadowEraCard> GetTargets() {
	List<ShadowEraCard> items = new List<ShadowEraCard>();
	for (int i=0; i<GameModel.ItemsCount (); i++) {
		ShadowEraCard card = GameModel.GetItem(i);
		if (card.cardSubType == CardSubTypeEnum.Weapon && card.attackType == AttackTypeEnum.Bow) {
			//check to make sure we haven't already attached a copy of this card
			bool valid = true;
			for (int j=0; j<card.attachedCards.Count; j++) {
				if (card.attachedCards[j].cardNumber == parent.cardNumber && card.attachedCards[j].cardSet == parent.cardSet) {
					valid = false; //already have one
				}
			}

			if (valid) {
				items.Add(card);
			}
		}
	}
	return items;
}

public override void OnCast() {
	ShadowEraCard targ = targets[0];

	parent.attachedTo = targ;
	// UpdateAttack runs after AttachCard, once parent is already in attachedCards, which is what
	// GetAttackValueChange tests before returning 1.
	targ.AttachCard(parent);
	targ.UpdateAttack();

	DoEffect("sfx/PriestBuff",parent.attachedTo,3);

}

public override int GetAttackValueChange(ShadowEraCard card) {
	if (!card.attachedCards.Contains(parent)) {
		return 0;
	}

	return 1;
}

public override float AI_ActionScore() {
	// Castable whenever any bow still lacks a copy; otherwise -200 keeps the AI off it.
	if (CanCast()) {
		return 120.0f;
	}
	return -200.0f;
}

}
