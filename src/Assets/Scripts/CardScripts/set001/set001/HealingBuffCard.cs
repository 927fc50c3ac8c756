/*
 * A 0-attack ally whose ability costs 1 and gives one friendly ally 2 health, remembering that
 * ally in buffedCard. While the remembered ally is still among the allies, the ability is blocked.
 * CanUseAbility forgets it once it is in the graveyard or hand, and OnSummoned forgets it when
 * that card is summoned again.
 */
using UnityEngine;
using System.Collections.Generic;

public class HealingBuffCard : SpecificCard {
	
	/// <summary>
	/// The last ally healed. Null means nothing blocks reuse of the ability.
	/// </summary>
	public ShadowEraCard buffedCard;
	
	public HealingBuffCard ()
	{
		
	}
	
	public override void Init()
	{
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 2;
        parent.attack = 0;
        parent.maxHealth = 4;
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
		return GetTargets_FriendlyAllies();
	}
	
	public override void OnUseAbility()
	{
		targets[0].GainHealth(2);
		buffedCard = targets[0];
	}
	
	public override void OnSummoned(ShadowEraCard card)
	{
		if (card == buffedCard)
		{
			buffedCard = null;
		}
	}
	
	public override bool CanUseAbility()
	{
		if (buffedCard != null)
		{
            // Clearing the record when the ally has left play lets a dead or returned ally stop
            // blocking the ability.
            if (GameModel.GraveyardContains(buffedCard))
			{
				buffedCard = null;
			}
            else if (GameModel.HandContains(buffedCard))
			{
				buffedCard = null;
			}
		}
		
        if (buffedCard != null && GameModel.AlliesContains(buffedCard))
		{
			return false;
		}
		
		// Even with no blocking ally, the ability needs at least one friendly ally to target.
		if (GetAbilityTargets().Count == 0)
		{
			return false;
		}
		
		return true;
	}
	
	public override void StartTargeting()
	{
		MoveToCastPosition();
		targets.Clear();
		MoveCameraToPlayer();
	}
	
	public override ShadowEraCard AI_PickBestTarget()
	{
		ShadowEraCard bestTarget = null;
		int bestValue = -99;
		
        for (int i = 0; i < GetAbilityTargets().Count; i++)
		{
			ShadowEraCard check = GetAbilityTargets()[i];
			// Scores each target by cast cost plus attack. For example, a 3-cost, 2-attack ally
			// (5) beats a 4-cost, 0-attack one (4). Ties keep the earlier target because of the
			// strict comparison.
			int checkValue = check.castCost + check.attack;
			if (checkValue > bestValue)
			{
				bestValue = checkValue;
				bestTarget = check;
			}
		}
		return bestTarget;
	}
}
