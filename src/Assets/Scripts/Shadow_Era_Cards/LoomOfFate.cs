/*
 * Cheap artifact item whose ability costs 1 and is always available; using it makes both players
 * draw one card, the owner first.
 */
using UnityEngine;

public class LoomOfFate : SpecificCard {
	public LoomOfFate(){}
	public override void Init(){
		parent.cardName = "Loom of Fate";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 1;
	}
	public override bool CanCast(){
		return CanCastOnlyOneItem();
	}
	public override void OnCast(){
		GameModel.AddItem(parent);
	}
	public override int AbilityCost(){
		return 1;
	}
	public override bool CanUseAbility(){
		return true;
	}
	public override void OnUseAbility(){
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		GameModel.Draw(parent.ownerSide);
		// Sides are 0 and 1, so 1 minus the owner side gives the opponent; an owner on side 0
		// makes side 1 draw.
		GameModel.Draw(1-parent.ownerSide);
	}
}
