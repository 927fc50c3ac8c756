/*
 * A shadow-energy ally with Fangs attack whose ability costs 1 and targets one enemy ally. The
 * ability sets the target's base attack to 0 and then recomputes its attack. A target immune to
 * shadow abilities is left unchanged.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShadowEnergyAttackDebuffCard : SpecificCard {
	
	public ShadowEnergyAttackDebuffCard ()
	{
		
	}
	
	public override void Init()
	{
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 4;
        parent.attack = 2;
        parent.maxHealth = 4;
        parent.attackType = AttackTypeEnum.Fangs;
        parent.usesShadowEnergy = true;
	}
	
	public override int AbilityCost()
	{
		return 1;
	}
	
	public override List<ShadowEraCard> GetAbilityTargets()
	{
		return GetTargets_EnemyAllies();
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	
	public override bool CanUseAbility()
	{
		// The ability is offered only while the owning hero has at least 1 shadow energy and some
		// enemy ally can be targeted.
		bool hasEnoughEnergy = GameModel.GetHero(parent).shadowEnergy > 0 ? true : false;
		
		if (hasEnoughEnergy && GetAbilityTargets().Count > 0)
		{
			return true;
		}
		
		return false;
	}
	
	public override void OnUseAbility()
	{
		if (targets[0].cardScript.IsImmuneToShadowAbilities())
		{
			return;
		}
		// Base attack is zeroed, and UpdateAttack is called so the card's attack is recomputed
		// from it.
		targets[0].baseAttack = 0;
		targets[0].UpdateAttack();
	}
}
