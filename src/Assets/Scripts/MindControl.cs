/*
 * Ability that takes an enemy ally, has it attack the enemy hero, then destroys both that ally and
 * this card. If the attack is impossible, OnCast destroys the ally at once. Otherwise OnCast
 * attaches this card and plays an effect whose callback, AnimationDone, runs the attack. The
 * cleanup uses timed Damage when there is no scene object and the DelayedDamage coroutine when
 * there is one. parent.attachedTo links these steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//Mind Control
public class MindControl : SpecificCard
{
	public MindControl()
	{
	}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 5;
	}
	
	public override bool CanCast()
	{
		if (GetTargets().Count > 0)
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
		return GetTargets_EnemyAllies();
	}
	
	public override void OnCast()
	{
		ShadowEraCard targetHero = GameModel.GetHero(targets[0]);
		// When the ally can't attack, or its hero can't be targeted or attacked by this card, the
		// ally is just destroyed and the card discarded.
		if (!targets[0].CanAttack(false) ||
			!targetHero.CanBeTargetedBy(parent) ||
			!targetHero.CanBeAttackedBy(parent))
		{
			targets[0].Damage(99, 0, GameModel.GetHero());
			MoveCastCardToGraveyard();
			return;
		}
		
		bool playerCasting = true;
		if (GameModel.CurSide() != 0)
		{
			playerCasting = false;
		}
		
		// Set before the effect starts, because AnimationDone and DelayedDamage read it after the
		// animation.
		parent.attachedTo = targets[0];
		parent.attachedTo.AttachCard(parent);
		
		DoEffect(
			"sfx/MindControl",
			targets[0],
			2.0f,
			new Gameplay.CallbackFunction(AnimationDone),
			playerCasting);
	}
	
	public void AnimationDone()
	{
		GameModel.Attack(parent.attachedTo, GameModel.GetEnemyHero());
		
		if (parent.gameObject == null)
		{
			// The wait is 6, or 11 when the enemy hero has a weapon, and input stays blocked for
			// that span.
			float delay = 6.0f;
			if (GameModel.GetWeapon(GameModel.GetEnemyHero()) != null)
			{
				delay = 11.0f;
			}
			
			BlockInput(delay);

			// Damage both cards back
			if (parent.attachedTo != null &&
				!GameModel.EnemyHandContains(parent.attachedTo) &&
				!GameModel.GraveyardContains (parent.attachedTo))
			{
				parent.attachedTo.Damage(99, delay, GameModel.GetHero());
				parent.Damage(99);
			}
		}
		else
		{
			// With a scene object the wait is real time, so the coroutine sleeps first and then
			// damages with no further delay.
			GameModel.game.StartCoroutine(DelayedDamage());
		}
	}
	
	public IEnumerator DelayedDamage()
	{
		float delay = 6.0f;
		if (GameModel.GetWeapon(GameModel.GetEnemyHero()) != null)
		{
			delay = 11.0f;
		}
		BlockInput(delay);
		yield return new WaitForSeconds(delay);

		// Damage both cards back
		if (parent.attachedTo != null &&
			!GameModel.EnemyHandContains(parent.attachedTo) &&
			!GameModel.GraveyardContains (parent.attachedTo))
		{
			parent.attachedTo.Damage(99, 0, GameModel.GetHero());
			parent.Damage(99);
		}
	}
	
	public override float AI_ActionScore()
	{
		if (!CanCast())
		{
			return -100f;
		}
		
		ShadowEraCard target = AI_PickBestTarget();
		
		// Only a best target costing 3 or more with at least 3 health makes the card worth
		// casting.
		if (target.castCost >= 3 && target.curHealth >= 3)
		{
			return 100f;
		}
		
		return -100f;
	}
	
	public override ShadowEraCard AI_PickBestTarget()
	{
		List<ShadowEraCard> targetList = GetTargets();
		
		ShadowEraCard bestTarget = targetList[0];
		int bestVal = -99;
		
		for (int i = 0; i < targetList.Count; i++)
		{
			int value = targetList[i].curHealth + targetList[i].attack + targetList[i].castCost;
			
			if (value > bestVal)
			{
				bestTarget = targetList[i];
				bestVal = value;
			}
		}
		
		return bestTarget;
	}
}
