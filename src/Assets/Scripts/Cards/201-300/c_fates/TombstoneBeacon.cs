/*
 * Shadow artifact with 3 durability. Its 1-cost ability restores 1 resource, draws a card for its
 * owner and uses one durability. It can be used only in a turn where an Undead ally was summoned.
 */
using UnityEngine;

using SharpUnit; 

public class TombstoneBeacon : SpecificCard {

	public override void Init(){
		parent.cardName = "Tombstone Beacon";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 3;
		parent.usesDurability = true;
		parent.durability = 3;
	}

	public override bool CanCast(){
		return CanCastOnlyOneItem ();
	}
	
	public override int AbilityCost(){
		return 1;
	}

	public override bool CanUseAbility(){
		// The flag is read from shared game data.
		return GameModel.gameData.undeadAllyWasSummonedThisTurn;
	}

	public override void OnUseAbility(){
		GameModel.RenewResources(1);
		GameModel.Draw(parent.ownerSide);
		parent.DecreaseDurability();
	}
}
