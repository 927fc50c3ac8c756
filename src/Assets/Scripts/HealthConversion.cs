/*
 * Ability that destroys one of the caster's own allies and heals the caster's hero by that ally's
 * current health. The AI casts it below 20 hero health and picks the ally whose health covers the
 * most of the missing health.
 */
using System.Collections.Generic;
using UnityEngine;

public class HealthConversion : SpecificCard
{
	public HealthConversion()
	{
	}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;
	}
	
	public override bool CanCast()
	{
		if (GetTargets().Count > 0 && GameModel.GetHero().curHealth < GameModel.GetHero().maxHealth)
		{
			return true;
		}
		return false;
	}
	
	public override int NumberOfTargets()
	{
		return 1;
	}
	
	public override List<ShadowEraCard> GetTargets()
	{
		List<ShadowEraCard> validTargets = new List<ShadowEraCard>();
		
		for (int i = 0; i < GameModel.AlliesCount(); i++)
		{
			ShadowEraCard card = GameModel.GetAlly(i);
			if (card.CanBeTargetedBy(parent) && card.CanBeDamaged(false))
			{
				validTargets.Add(card);
			}
		}
		
		return validTargets;
	}
	
	public override void StartTargeting()
	{
		MoveToCastPosition();
		targets.Clear();
		MoveCameraToPlayer();
	}
	
	public override void OnCast()
	{
		// Read before the 99 damage because this value is what the hero gets back; a negative
		// Damage amount heals.
		int hpDiff = targets[0].curHealth;
		DoEffect("sfx/Conversion", targets[0], 4.0f);
		targets[0].Damage(99, 2.0f, GameModel.GetHero());
		GameModel.GetHero().Damage(-hpDiff, 3.0f, GameModel.GetHero());
		MoveCastCardToGraveyard();
	}
	
	public override float AI_ActionScore()
	{
		if (GameModel.GetHero().curHealth < 20)
		{
			return 100f;
		}
		return -100f;
	}
	
	public override ShadowEraCard AI_PickBestTarget()
	{
		int needToHeal = GameModel.GetHero().maxHealth - GameModel.GetHero().curHealth;
		
		List<ShadowEraCard> targetList = GetTargets();
		
		// Indexing an empty list throws, so this relies on CanCast having found a target.
		ShadowEraCard bestTarget = targetList[0];
		int bestVal = 0;
		
		for (int i = 0; i < targetList.Count; i++)
		{
			int newVal = targetList[i].curHealth;
			
			// Clamps the value to needToHeal, so health beyond what the hero is missing earns
			// nothing. Example: with 3 missing, allies with 5 and 2 health score 3 and 2, and the
			// first is picked; the strict > keeps the earlier of equal scores.
			if (newVal > needToHeal)
			{
				newVal -= newVal - needToHeal;
			}
			
			if (newVal > bestVal)
			{
				bestTarget = targetList[i];
				bestVal = newVal;
			}
		}
		
		return bestTarget;
	}
}
