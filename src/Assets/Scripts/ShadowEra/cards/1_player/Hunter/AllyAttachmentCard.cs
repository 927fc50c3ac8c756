/*
 * Hunter ability that attaches to one friendly ally and draws its owner a card whenever that ally
 * deals attack damage to a target other than lastTarget. OnCast links both sides of the
 * attachment. Detatch unparents the card's object and removes it from the ally's list, destroying
 * the card unless told not to. The AI scores it positively only when the highest-cost ally costs 3
 * or more.
 */
using UnityEngine;
using System.Collections.Generic; 

public class AllyAttachmentCard : SpecificCard {

/// <summary>
/// Reset to null at each turn start and on each combat entry, and checked against the damaged
/// target in OnAttackDamage.
/// </summary>
ShadowEraCard lastTarget = null;

public override void Init () {
	parent.rarity = RarityEnum.Common;
	parent.usableBy = UsableBy.Hunter;
	parent.cardType = CardTypeEnum.Ability;
	parent.cardSubType = CardSubTypeEnum.Attachment;
	parent.castCost = 3;
}

public override bool CanCast() {
	return GetTargets().Count > 0;
}

public override void OnCast() {
	targets[0].AttachCard(parent);
	parent.attachedTo = targets[0];
}

public override int NumberOfTargets() {
	return 1;
}

public override List<ShadowEraCard> GetTargets() {
	return GetTargets_FriendlyAllies_ForAttachment();
}

public override void StartTargeting () {
	targets.Clear();
	MoveToCastPosition();
	MoveCameraToPlayer();
}

public override void OnTurnStart() {
	lastTarget = null;
}

public override void OnAttackDamage(ShadowEraCard attacker, ShadowEraCard target) {
	if (attacker == parent.attachedTo && target != lastTarget) {
		GameModel.Draw(parent.ownerSide);
	}
}

public override void OnEnterCombat (ShadowEraCard attacker, ShadowEraCard target) {
	lastTarget = null;
}

public override void Detatch(bool dontKill, bool parentLeftPlay) {
	targets.Clear();
	
	if (parent.gameObject) {
		parent.gameObject.transform.parent = null;
	}
	
	ShadowEraCard targ = parent.attachedTo;
	targ.attachedCards.Remove(parent);
	if (!dontKill) {
		parent.DestroyCard();
	}
}

public override bool CheckHasAmbush(ShadowEraCard check) {
	if (check != parent.attachedTo) {
		return false;
	}
	return true;
}

public override float AI_ActionScore() {
	if (!CanCast()) {
		return -100;
	}
	ShadowEraCard targ = AI_PickBestTarget();
	if (targ != null && targ.castCost >= 3) {
		return 100.0f;
	} else {
		return -100.0f;
	}
}

/// <summary>
/// Strict &gt; keeps the first ally on ties and never picks a 0-cost ally, so null can come back.
/// Example: allies costing 2 and 5 give the 5-cost ally, which AI_ActionScore turns into 100.
/// </summary>
public override ShadowEraCard AI_PickBestTarget() {
	ShadowEraCard targ = null;
	int bestCost = 0;
	for (int i=0; i<GameModel.AlliesCount(); i++) {
		ShadowEraCard tempTarg = GameModel.GetAlly(i);
		if (tempTarg.castCost > bestCost) {
			targ = tempTarg;
			bestCost = tempTarg.castCost;
		}
	}
	return targ;
}


}
