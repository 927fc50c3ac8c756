/*
 * Defines a rare weapon whose ability costs 1 shadow energy. It targets one enemy ally, sets it on
 * fire and deals it 1 fire damage credited to this card's hero. The AI picks the target best
 * suited to that 1 damage.
 */
using System.Collections.Generic;
using UnityEngine;

public class SetFireAbilityWeapon : SpecificCard {
	public SetFireAbilityWeapon() {}
	public override void Init() {
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = (UsableBy)80;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		
		parent.castCost = 5;
		parent.attack = 1;
		parent.durability = 4;
		parent.usesShadowEnergy = true;
	}

	public override float AI_ActionScore() {
		return AI_ActionScoreHeroItem();
	}

	public override int AbilityCost() {
		return 1;
	}

	public override int NumberOfAbilityTargets() {
        return 1;
    }

    public override List<ShadowEraCard> GetAbilityTargets() {
        return GetTargets_EnemyAllies();
    }

	/// <summary>
	/// The ability is offered only while at least one enemy ally exists to target.
	/// </summary>
	public override bool CanUseAbility() {
        if (GetAbilityTargets().Count > 0)
            return true;

        return false;
    }

    /// <summary>
    /// targets[0] is the single target that NumberOfAbilityTargets allows; fire is set before the 1
    /// direct damage.
    /// </summary>
    public override void OnUseAbility() {
        targets[0].SetOnFire(GameModel.GetHero(parent));
		targets[0].Damage(1, 0f, GameModel.GetHero(parent), false, false, AttackTypeEnum.Fire);
    }
	
	public override ShadowEraCard AI_PickBestTarget() {
        return BestTargetForDamage(GetAbilityTargets(), 1);
    }
}
