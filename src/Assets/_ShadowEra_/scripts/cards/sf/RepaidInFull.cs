/*
 * Rogue ability, castable only while gameData.allyWasKilledThisTurn is set, that draws two cards
 * for its owner and then goes to the graveyard.
 */
using UnityEngine;

public class RepaidInFull : SpecificCard
{
	public RepaidInFull() 
	{
	}
	
	// Useful for setting name, cardtype, castcost, etc.
	public override void Init() {
		parent.cardName = "Repaid in Full";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;
	}
	
	public override bool CanCast() {
		return GameModel.gameData.allyWasKilledThisTurn;
	}
	
	public override void OnCast() {
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		GameModel.Draw(parent.ownerSide);
		GameModel.Draw(parent.ownerSide);
		// Input is blocked for 1 after both draws and before the card moves to the graveyard.
		BlockInput(1f);
		MoveCastCardToGraveyard();
	}
}
