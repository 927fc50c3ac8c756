/*
 * Sets up a Shadow ally with a 2-cost ability that picks one enemy ally and switches off that
 * ally's passive abilities until the next turn start. usedOn holds the chosen card, and
 * CheckCanUsePassiveAbilities answers false for it. The target's attack and health are recomputed
 * at once so its passive bonuses drop.
 */
using UnityEngine;
using System.Collections.Generic;

public class TargetBuffCard : SpecificCard
{
	ShadowEraCard usedOn;
	
	public TargetBuffCard()
		: base()
	{	
	}

	public override void Init()
	{
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 3;
		
		parent.attack = 2;
		parent.maxHealth = 5;
		
		usedOn = null;
	}

	public override void OnCast()
	{
		GameModel.AddAlly(parent);
	}
	
	public override int AbilityCost()
	{
		return 2;
	}
	
	public override bool CanUseAbility()
	{
		return (GameModel.EnemyAlliesCount() > 0);
	}
	
	public override void OnUseAbility()
	{
		usedOn = targets[0];
		usedOn.UpdateAttack();
		usedOn.UpdateHealth();
	}
	
	public override void OnTurnStart()
	{
		usedOn = null;
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	
	public override bool CheckCanUsePassiveAbilities(ShadowEraCard check)
	{
		if (check == usedOn)
		{
			return false;
		}
		
		return true;
	}
	
	public override List<ShadowEraCard> GetAbilityTargets()
	{
		return GetTargets_EnemyAllies();
	}

	/// <summary>
	/// Clearing on reset stops a card that left play from staying suppressed if it comes back.
	/// </summary>
	public override void OnCardReset(ShadowEraCard card)
	{
		if (card == usedOn)
		{
			usedOn = null;
		}
	}
}
