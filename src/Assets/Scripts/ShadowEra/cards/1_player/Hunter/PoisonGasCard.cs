/*
 * Hunter ability against one enemy ally. Once the effect animation finishes, OnAnimationDone
 * poisons the target, calls Disable(1) on it and moves this card to the graveyard. The AI aims it
 * with the shared disable-target helper.
 */
using UnityEngine;
using System.Collections.Generic; 

public class PoisonGasCard : SpecificCard {

public override void Init () {
	parent.rarity = RarityEnum.Common;
	parent.usableBy = UsableBy.Hunter;
	parent.cardType = CardTypeEnum.Ability;
	parent.castCost = 2;
}

public override int NumberOfTargets() {
	return 1;
}

public override List<ShadowEraCard> GetTargets() {
	return GetTargets_EnemyAllies();
}

public override void OnCast() {
	DoEffect("sfx/PoisonGasMage",targets[0],2,OnAnimationDone,false);
}

public void OnAnimationDone() {
	ShadowEraCard targ = targets[0];
	targ.Poison(GameModel.GetHero(parent));
	targ.Disable(1);
	MoveCastCardToGraveyard();
}

public override ShadowEraCard AI_PickBestTarget() {
	return BestTargetToDisable(GetTargets());
}

}
