/*
 * Bow ally whose ability, costing 1 and marked as using shadow energy, poisons one enemy ally and
 * sets it on fire. The ability is offered only while at least one enemy ally can be targeted.
 */
using System.Collections.Generic;

public class VenomflameArcher : SpecificCard 
{

	public override void Init()
	{
		parent.cardName = "Venomflame Archer";

		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Ally;

		parent.castCost = 3;
		parent.attack = 3;
		parent.maxHealth = 4;
		parent.attackType = AttackTypeEnum.Bow;
        parent.usesShadowEnergy = true;
    }

	public override int AbilityCost()
	{
		return 1;
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	
	public override List<ShadowEraCard> GetAbilityTargets()
	{
		return GetTargets_EnemyAllies();
	}
	
	public override bool  CanUseAbility()
	{
		return GetAbilityTargets().Count > 0;
	}
	
	public override void OnUseAbility()
	{
        // targets[0] is the single target that NumberOfAbilityTargets asks for.
        targets[0].Poison(parent);
        targets[0].SetOnFire(parent);
	}
}
