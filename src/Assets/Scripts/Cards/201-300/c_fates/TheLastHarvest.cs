/*
 * Human artifact with durability 3. Its ability costs 3, takes no targets, and gives each of its
 * owner's allies +1 base attack and +1 health before using one durability.
 */
using UnityEngine;

using SharpUnit; 

public class TheLastHarvest : SpecificCard {

	public override void Init(){
		parent.cardName = "The Last Harvest";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 1;
		parent.durability = 3;
	}

	public override bool CanCast(){
		return CanCastOnlyOneItem ();
	}

	public override bool CanUseAbility(){
		return true;
	}

	public override int AbilityCost(){
		return 3;
	}

	public override int NumberOfAbilityTargets(){
		return 0;
	}
	
	public override void OnUseAbility(){
		// Counting and indexing by parent.ownerSide buffs the owner's allies whichever side is
		// current.
		for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++) {
			ShadowEraCard c = GameModel.GetAlly(parent.ownerSide, i);
			c.GainBaseAttack(1);
			c.GainHealth(1);
		}
		
		parent.DecreaseDurability();
	}
}
