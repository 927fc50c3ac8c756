/*
 * Rogue ally (cost 2, 2/3) that, on entering play, may add 1 durability to one Weapon or Armor
 * item on either side. CanCast is always true. OnCast adds the ally first, applies the bonus only
 * if a target was chosen, then clears targets.
 */
using UnityEngine;
using System.Collections.Generic; 

public class SkilledIronmonger : SpecificCard
{
	public SkilledIronmonger() 
	{
	}
	
	// Useful for setting name, cardtype, castcost, etc.
	public override void Init() {
		parent.cardName = "Skilled Ironmonger";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 2;
		parent.attack = 2;
		parent.maxHealth = 3;
	}
	
	public override int NumberOfTargets() {
		return 1;
	}
	
	public override void StartTargeting() {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToPlayer();
	}
	
	public override List<ShadowEraCard> GetTargets()
	{
		List<ShadowEraCard> retVal = new List<ShadowEraCard>();
        // Items must be targetable by this card, have canGainBonus, and be Weapon or Armor.
        // Friendly items are listed before enemy ones.
        for (int side = 0; side < GameModel.ItemsCount (); side++) {
            ShadowEraCard item = GameModel.GetItem(side);
            if (item.CanBeTargetedBy(parent) && item.canGainBonus) {
				if (item.cardSubType == CardSubTypeEnum.Weapon || item.cardSubType == CardSubTypeEnum.Armor) {
                	retVal.Add(item);
				}
			}
        }
		for (int side = 0; side < GameModel.EnemyItemsCount (); side++) {
            ShadowEraCard item = GameModel.GetEnemyItem(side);
            if (item.CanBeTargetedBy(parent) && item.canGainBonus) {
				if (item.cardSubType == CardSubTypeEnum.Weapon || item.cardSubType == CardSubTypeEnum.Armor) {
                	retVal.Add(item);
				}
			}
        }
		
		return retVal;
		
	}
	
	public override bool CanCast() {
		return true;
	}
	
	public override void OnCast()
    {
        GameModel.AddAlly(parent);
		if (targets.Count > 0) {
        	// UpdateDurability follows the increment so the new value takes effect. Example: a
        	// weapon at 2 durability becomes 3.
        	targets[0].durability ++;
			targets[0].UpdateDurability();
        }
		targets.Clear();
    }
}
