/*
 * Ability that webs one enemy ally chosen from the disable-target list, passing 2 to Web.
 */
using UnityEngine;
using System.Collections.Generic; 

public class WebDisableCard : SpecificCard {

private int turnCountdown;

public override void Init () {
	parent.rarity = RarityEnum.Common;
	parent.usableBy = UsableBy.Mage;
	parent.cardType = CardTypeEnum.Ability;
	parent.castCost = 2;
}

public override int NumberOfTargets() {
	return 1;
}

public override List<ShadowEraCard> GetTargets() {
	return GetTargets_EnemyAllies_ForDisable();
}

public override void OnCast() {
	// The card goes to the graveyard before the web is applied, but targets[0] is still read
	// afterward.
	MoveCastCardToGraveyard();
	ShadowEraCard targ = targets[0];
	targ.Web(2);
}

public override ShadowEraCard AI_PickBestTarget() {
	return BestTargetToDisable(GetTargets());
}

}
