/*
 * A Priest ability that deals 3 magic damage to one enemy, which may be the hero or an ally. The
 * damage is attributed to the caster's hero and lands after a 4-second delay while the 6-second
 * effect plays. The AI chooses its target through BestTargetForDamage with the same 3.
 */
using UnityEngine;
using System.Collections.Generic;

public class SmiteCard : SpecificCard {
	public SmiteCard() {}

	public override void Init() {
		this.parent.rarity = RarityEnum.Common;
		this.parent.usableBy = UsableBy.Priest;
		this.parent.cardType = CardTypeEnum.Ability;
		this.parent.castCost = 3;
	}
	
	public override int NumberOfTargets() {
		return 1;
	}

	public override List<ShadowEraCard> GetTargets() {
		return GetTargets_AllEnemies();
	}

	public override void OnCast() {
		this.MoveCameraToEnemy();
		DoEffect("sfx/SmitePriest", targets[0], 6f);
		
		targets[0].Damage(3, 4f, GameModel.GetHero(), false, false, AttackTypeEnum.Magic);
		
		MoveCastCardToGraveyard();
	}

	public override ShadowEraCard AI_PickBestTarget() {
		// This 3 must match the damage dealt in OnCast, or the AI will judge targets by the wrong
		// amount.
		return BestTargetForDamage(GetTargets (), 3);
	}
}
