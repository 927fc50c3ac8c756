/*
 * Defines a hero whose ability, at cost 3, raises one friendly ally's base attack by 1 and health
 * by 3, with AI logic that favours a wounded ally.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class ElementalisCard : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Elementalis";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.Silvat | UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Hero;
		parent.usesShadowEnergy = true;
		parent.maxHealth = 28;
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	
	public override int AbilityCost()
	{
		return 3;
	}
	
	public override List<ShadowEraCard> GetAbilityTargets()
	{
		return GetTargets_FriendlyAllies();
	}
	
	public override void StartTargeting()
	{
		targets.Clear();
		MoveCameraToPlayer();
	}
	
	public override void OnUseAbility()
	{
		// An immune target makes the method return before the hand update, input block and buffs.
		if(targets[0].cardScript.IsImmuneToShadowAbilities())
			return;
			
		UpdateHand();
		BlockInput(4.0f);
		targets[0].GainBaseAttack(1);
		targets[0].GainHealth(3);
		DoEffect("sfx/PriestBuff", targets[0], 3.0f);
	}
	
	public override bool CanUseAbility()
	{
		return GetAbilityTargets().Count > 0;
	}
	
	public override float AI_ActionScore()
	{
		if(!CanUseAbility())
			return -100.0f;
		ShadowEraCard targetCard = AI_PickBestTarget();
		// Uses the ability only when the target is missing at least 3 health: at 5 of 8 the gap is
		// 3, giving 100.
		if(targetCard.maxHealth - targetCard.curHealth >= 3)
			return 100.0f;
		return -100.0f;
	}
	
	/// <summary>
	/// Picks the lowest current health, with later cards winning ties, and skips card 41 from the
	/// Base set; because validTargets[0] is the starting choice, it is still returned when nothing
	/// else qualifies.
	/// </summary>
	public override ShadowEraCard AI_PickBestTarget()
	{
		List<ShadowEraCard> validTargets = GetAbilityTargets();
		ShadowEraCard bestCard = validTargets[0];
		int curbestCardHealth = 99;
		for(int i = 0; i < validTargets.Count; ++i)
		{	
			if(validTargets[i].curHealth <= curbestCardHealth)
			{
				if(validTargets[i].cardNumber != 41 || validTargets[i].cardSet != CardSet.Base)
				{
					bestCard = validTargets[i];
					curbestCardHealth = validTargets[i].curHealth;
				}
			}
		}
		
		return bestCard;
	}
}
