/*
 * Defines a Ravager ally whose ability costs 3 and deals 99 damage to one attachment or item.
 * GetAbilityTargets gathers the attachments from GetTargets_AllAttachments plus the own and enemy
 * items this card may target. CanUseAbility also requires another Ravager ally besides this one.
 */
using System.Collections.Generic;

public class ThrissDemolitionist : SpecificCard
{
	public ThrissDemolitionist()
	{
	}
	public override void Init()
	{
		parent.cardName = "Thriss Demolitionist";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Ravager;
		
		parent.castCost = 5;
		parent.attack = 3;
		parent.maxHealth = 6;
	}
	
	public override int AbilityCost()
	{
		return 3;
	}
	
	public override bool CanUseAbility()
	{
		if(GetAbilityTargets().Count == 0)
		{
			return false;
		}
		// If this card is the only Ravager, the loop finds nothing and the ability stays
		// unavailable.
		for(int i = 0; i < GameModel.AlliesCount(); i++)
		{
			ShadowEraCard card = GameModel.GetAlly(i);
			if(card != parent && card.cardSubType == CardSubTypeEnum.Ravager)
			{
				return true;
			}
		}
		return false;
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	
	public override List<ShadowEraCard> GetAbilityTargets()
	{
		List<ShadowEraCard> retVal = GetTargets_AllAttachments(parent);
		
		for(int i = 0; i < GameModel.ItemsCount(); i++)
		{
			ShadowEraCard card = GameModel.GetItem(i);
			if(card.CanBeTargetedBy(parent))
			{
				retVal.Add(card);
			}
		}
		for(int i = 0; i < GameModel.EnemyItemsCount(); i++)
		{
			ShadowEraCard card = GameModel.GetEnemyItem(i);
			if(card.CanBeTargetedBy(parent))
			{
				retVal.Add(card);
			}
		}
		
		return retVal;
	}
	
	public override void StartTargeting()
	{
		MoveToCastPosition();
		MoveCameraToAll();
	}
	
	public override void OnUseAbility()
	{
		// 99 is well above any health set in the Init methods here.
		targets[0].Damage(99);
	}
}
