/*
 * Ability that removes every ally card from the caster's graveyard and heals the caster's hero by
 * 2 for each card removed. It can be cast only when the hero is hurt and such a card exists.
 */
using System;
using UnityEngine;

public class SoulReaper : SpecificCard
{
	public SoulReaper()
	{
	}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
	}
	
	public override bool CanCast()
	{
		if (GameModel.GetHero().curHealth == GameModel.GetHero().maxHealth)
		{
			return false;
		}
		
		for (int i = 0; i < GameModel.GraveyardCount(); i++)
		{
			if (GameModel.GetGraveyard(i).cardType == CardTypeEnum.Ally)
			{
				return true;
			}
		}
		
		return false;
	}
	
	public override void OnCast()
	{
		MoveToCastPosition();
		
		int handBack = 0;
		
		for (int i = 0; i < GameModel.GraveyardCount(); i++)
		{
			ShadowEraCard card = GameModel.GetGraveyard(i);
			if (card.cardType == CardTypeEnum.Ally)
			{
				GameModel.RemoveGraveyard(card);
				UnityEngine.Object.Destroy(card.gameObject, 2.0f);
				
				handBack += 2;
				// Removal shifts later cards down, so the scan restarts from 0 and ends after a
				// full pass finds no ally. Example: two allies heal 4.
				i = -1;
			}
		}
		
		if (GameModel.CurSide() == 0)
		{
			DoEffect("sfx/SoulReaper-Player", null, 5.0f);
		}
		else
		{
			DoEffect("sfx/SoulReaper-Enemy", null, 5.0f);
		}
		
		GameModel.GetHero().Damage(-handBack, 3.0f, GameModel.GetHero());
		
		MoveCastCardToGraveyard();
	}
	
	public override float AI_ActionScore()
	{
		int health = 0;
		
		for (int i = 0; i < GameModel.GraveyardCount(); i++)
		{
			if (GameModel.GetGraveyard(i).cardType == CardTypeEnum.Ally)
			{
				health += 2;
			}
		}
		
		int missing = GameModel.GetHero().maxHealth - GameModel.GetHero().curHealth;
		
		// Casts when the heal is at least 4 and fully used, or when it is above 10. Example: 3
		// allies give 6, which is cast with 8 missing but not with 5.
		if ((health >= 4 && health < missing) || health > 10)
		{
			return 100f;
		}
		
		return -100f;
	}
}
