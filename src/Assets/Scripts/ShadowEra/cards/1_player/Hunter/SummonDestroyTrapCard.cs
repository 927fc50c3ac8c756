/*
 * Face-down Hunter trap item that destroys an enemy ally as it is summoned, then destroys itself.
 */
using UnityEngine;

public class SummonDestroyTrapCard : SpecificCard {

public override void Init () {
	parent.rarity = RarityEnum.Uncommon;
	parent.usableBy = UsableBy.Hunter;
	parent.cardType = CardTypeEnum.Item;
	parent.cardSubType = CardSubTypeEnum.Trap;
	parent.castCost = 3;
	parent.isPlayedFaceDown = true;
}

public override void OnCast () {
	GameModel.AddItem(parent);
}


public override void OnSummoned (ShadowEraCard card) {
	if (card.summonedAlready) {
		return;
	}
	
	if (GameModel.CurSide() == parent.ownerSide) {
		return; 	//don't trigger on your own play
	}

	if (GameModel.gameData.trapTriggered) {
		return; //already triggered
	}

	// Fires only for a living enemy ally with no attachments, after skipping repeat summons,
	// summons made while the owner's side is current and turns where a trap has already triggered.
	if (card.ownerSide != parent.ownerSide 
	    && card.cardType == CardTypeEnum.Ally 
	    && card.curHealth > 0 
	    && card.attachedCards.Count == 0) {
		card.Damage(99,0,GameModel.GetEnemyHero()); //always kill it
		parent.Damage(99); //always destroy
		GameModel.TriggerTrap(parent);
	} 
}

}
