/*
 * Defines an uncommon Shadow Defender ally with 1 attack and 5 health, and Init sets
 * usesShadowEnergy. Its 1-cost ability needs at least one enemy ally to target and deals 1 damage
 * to targets[0].
 */
using UnityEngine;
using System.Collections.Generic;

public class PoisonDefenderCard : SpecificCard {

	public PoisonDefenderCard() {}

	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 4;
		parent.attack = 1;
		parent.maxHealth = 5;
		parent.keywords = KeywordAbilities.Defender;
		parent.attackType = AttackTypeEnum.Fangs;
		parent.usesShadowEnergy = true;
	}

	public override int AbilityCost ()
	{
		return 1;
	}

	public override int NumberOfAbilityTargets ()
	{
		return 1;
	}

	public override List<ShadowEraCard> GetAbilityTargets()
	{
		List<ShadowEraCard> validTargets = GetTargets_EnemyAllies();
		return validTargets;
	}


	public override bool CanUseAbility ()
	{
		return GetAbilityTargets ().Count > 0;
	}

	public override void OnUseAbility ()
	{
		targets [0].Damage (1, 0f, parent);
	}

	public override ShadowEraCard AI_PickBestTarget ()
	{
		// The 1 here matches the damage in OnUseAbility, so the two values should change together.
		return BestTargetForDamage (GetAbilityTargets (), 1);
	}
}
