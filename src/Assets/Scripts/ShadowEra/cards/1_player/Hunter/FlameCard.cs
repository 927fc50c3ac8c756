/*
 * Hunter ability that sets one enemy ally on fire and deals 2 Fire damage to it.
 */
using UnityEngine;
using System.Collections.Generic; 

public class FlameCard : SpecificCard {

public override void Init () {
	parent.rarity = RarityEnum.Common;
	parent.usableBy = UsableBy.Hunter;
	parent.cardType = CardTypeEnum.Ability;
	parent.castCost = 3;
}

public override int NumberOfTargets() {
	return 1;
}

public override List<ShadowEraCard> GetTargets() {
	return GetTargets_EnemyAllies();
}

public override void OnCast() {
	// Only starts the effect; burning, damage and the move to the graveyard wait for the
	// AnimationDone callback, so targets[0] must still hold the target then.
	DoEffect("sfx/FlameMage",targets[0],3,AnimationDone,false);
}

public void AnimationDone() {
	ShadowEraCard targ = targets[0];
	targ.SetOnFire(GameModel.GetHero(parent));
	targ.Damage(2,0,GameModel.GetHero(),false,true,AttackTypeEnum.Fire);
	MoveCastCardToGraveyard();
}

public override ShadowEraCard AI_PickBestTarget() {
	return BestTargetForDamage(GetTargets(),2);
}

}
