/*
 * Ability that sacrifices one of the caster's own damageable allies and 5 of their hero's health
 * to kill every enemy ally. OnCast schedules all of this damage with the float arguments 5, 6 and
 * 7, and the tests pass those values through Update before checking. The AI methods choose the
 * weakest own ally and score the card from total enemy ally health.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnergyDischarge : SpecificCard
{
	public EnergyDischarge()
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
		if (GetTargets().Count > 0 && GameModel.EnemyAlliesCount() > 0)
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
		MoveCameraToPlayer();
	}
	
	public override void OnCast()
	{
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		if (GameModel.CurSide() == 0)
		{
			DoEffect("sfx/EnergyDischarge-PlayerHero", null, 8.0f);
		}
		else
		{
			DoEffect("sfx/EnergyDischarge-EnemyHero", null, 8.0f);
		}
		targets[0].Damage(99, 5.0f, GameModel.GetHero());
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
		{
			GameModel.GetEnemyAlly(i).Damage(99, 6.0f, GameModel.GetHero());
		}
		GameModel.GetHero().Damage(5, 7.0f, GameModel.GetHero());
		MoveCastCardToGraveyard();
	}

	public override ShadowEraCard AI_PickBestTarget()
	{
		ShadowEraCard target = null;
		// The lowest attack plus health wins, and the strict < keeps the first of any equal
		// allies. This loop runs over all own allies rather than over GetTargets.
		int curVal = 999;
		for (int i = 0; i < GameModel.AlliesCount(); i++)
		{
			ShadowEraCard card = GameModel.GetAlly(i);
			int value = card.attack + card.curHealth;
			if (value < curVal)
			{
				target = card;
				curVal = value;
			}
		}
		return target;
	}
	
	public override float AI_ActionScore()
	{
		// Casting costs the hero 5 health, so at 5 or less the card is scored far below any other
		// play.
		if (GameModel.GetHero().curHealth <= 5)
		{
			return -1000;
		}
		
		float score = 0;
		
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
		{
			score += GameModel.GetEnemyAlly(i).curHealth;
		}
		
		// Example: enemy allies with 4 and 3 health give 7 / 5 - 25 = -23.6, so the score turns
		// positive only above 125 total enemy health.
		score /= 5;
		score -= 25;
		
		return score;
	}
}
