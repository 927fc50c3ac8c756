/*
 * Defines a common Human artifact item costing 3 that stays among the items once cast and restores
 * 2 health to each ally at every turn start. Its free ability destroys one enemy item numbered 145
 * in set 0. CanUseAbility and the ability's target list both come from the same scan of enemy
 * items, so the ability is usable only when such an item exists.
 */
using UnityEngine;
using System.Collections.Generic;


public class HealingArtifactCard : SpecificCard
{
    public HealingArtifactCard() { }

	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 3;				
	}

	public override void OnCast()
		{ 
		GameModel.AddItem(parent); 
		}

	public override int AbilityCost() { return 0; }

	public override int NumberOfAbilityTargets()
		{ return 1; }

	public override List<ShadowEraCard> GetAbilityTargets()
	{
		List<ShadowEraCard> flipItems = new List<ShadowEraCard>();
		for( int i=0; i < GameModel.EnemyItemsCount(); ++i )
		{
		ShadowEraCard c = GameModel.GetEnemyItem(i);
		if(c.cardNumber == 145 && c.cardSet == 0 )
			flipItems.Add( c );
		}
		return flipItems;
	}

	public override bool CanCast()
	{
		return CanCastOnlyOneItem();
	}

	public override bool CanUseAbility()
	{
		if( GetAbilityTargets().Count > 0 )
			return true;
		return false;
	}

		public override void OnTurnStart()
	{
		for( int i=0; i < GameModel.AlliesCount(); ++i )
		{
			ShadowEraCard c = GameModel.GetAlly(i);
			// Healing is done as negative damage: -2 damage raises health by 2, with a 0.2-second
			// effect.
			c.Damage(-2,0.2f,GameModel.GetHero());
		}
	}

	public override void OnUseAbility()
	{
		// 99 damage removes the chosen item; the targets are cleared so the next use starts with
		// none.
		targets[0].Damage(99);
		ClearTargets();
	}

}
