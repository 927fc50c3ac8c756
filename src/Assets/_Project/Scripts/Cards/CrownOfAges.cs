/*
 * Defines a warrior item that deals 2 damage to the weakest living enemy ally when it is
 * destroyed, and whose ability gives one of the player's Ravager allies +2 attack. OnUseAbility
 * stores the chosen ally in abilityTarget, GetAttackValueChange reads it, and OnTurnStart clears
 * it, so the bonus lasts until the next turn start.
 */
using System.Collections.Generic;

public class CrownOfAges : SpecificCard
{
	ShadowEraCard abilityTarget;
	
	public CrownOfAges()
	{
	}
	public override void Init()
	{
		parent.cardName = "Crown of Ages";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		
		parent.castCost = 2;
	}
	
	/// <summary>
	/// Reacts only to its own destruction; allies at 0 health or below are skipped, and on ties the
	/// first ally found is kept.
	/// </summary>
	public override void OnDestroyed(ShadowEraCard card)
	{
		if(card != parent)
		{
			return;
		}
		
		ShadowEraCard weakestEnemy = null;
		int weakestHealth = 999;
		for(int i = 0; i < GameModel.AlliesCount(1 - parent.ownerSide); i++)
		{
			ShadowEraCard check = GameModel.GetAlly(1-parent.ownerSide, i);
			if(check.curHealth > 0 && check.curHealth < weakestHealth)
			{
				weakestEnemy = check;
				weakestHealth = check.curHealth;
			}
		}

		if(weakestEnemy != null)
		{
			weakestEnemy.Damage(2);
		}
	}
	
	public override int AbilityCost()
	{
		return 1;
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	
	public override bool CanUseAbility()
	{
		return GetAbilityTargets().Count > 0;
	}
	
	public override List<ShadowEraCard> GetAbilityTargets()
	{
		List<ShadowEraCard> allyTargets = new List<ShadowEraCard>();
		// Uses the overloads without a side, keeping only Ravagers that this card may target.
		for(int i = 0; i < GameModel.AlliesCount(); i++)
		{
			ShadowEraCard check = GameModel.GetAlly(i);
			if(check.cardSubType == CardSubTypeEnum.Ravager && check.CanBeTargetedBy(parent))
			{
				allyTargets.Add(check);
			}
		}
		return allyTargets;
	}
	
	public override void StartTargeting()
	{
		targets.Clear();
		MoveCameraToPlayer();
	}
	
	public override void OnUseAbility()
	{
		abilityTarget = targets[0];
	}
	
	public override void OnTurnStart()
	{
		abilityTarget = null;
	}
	
	public override int GetAttackValueChange(ShadowEraCard card)
	{
		if(card != abilityTarget)
		{
			return 0;
		}
		return 2;
		
	}
}
