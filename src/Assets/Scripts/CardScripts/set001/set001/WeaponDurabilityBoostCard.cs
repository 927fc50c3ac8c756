/*
 * An ally whose ability costs 2 and adds 1 durability to one weapon item. The item must be
 * targetable by this card and able to gain bonuses. The ability is offered only while such a
 * weapon exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponDurabilityBoostCard : SpecificCard {
	
	public WeaponDurabilityBoostCard ()
	{
		
	}
	
	public override void Init()
	{
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 3;
        parent.attack = 2;
        parent.maxHealth = 4;
	}
	
	public override int AbilityCost()
	{
		return 2;
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	
	public override List<ShadowEraCard> GetAbilityTargets()
	{
		List<ShadowEraCard> returnList = new List<ShadowEraCard>();
        // Scans every item GameModel holds and keeps the weapons this card may target whose
        // canGainBonus flag is set. Non-weapons and untargetable items are skipped.
        for (int i = 0; i < GameModel.ItemsCount(); i++)
		{
			ShadowEraCard check = GameModel.GetItem(i);
			if (check.cardSubType != CardSubTypeEnum.Weapon)
			{
				continue;
			}
			if (!check.CanBeTargetedBy(parent))
			{
				continue;
			}
			
			if (check.canGainBonus)
			{
				returnList.Add(check);
			}
		}
		return returnList;
	}
	
	public override void OnUseAbility()
	{
		// Durability rises by one and UpdateDurability refreshes it, so 3 becomes 4.
		targets[0].durability++;
		targets[0].UpdateDurability();
	}
	
	public override bool CanUseAbility()
	{
		if (GetAbilityTargets().Count > 0)
		{
			return true;
		}
		return false;
	}

	public override void StartTargeting()
	{
		// Old targets are cleared before a new one is chosen.
		targets.Clear();
		MoveCameraToPlayer();
	}
}
