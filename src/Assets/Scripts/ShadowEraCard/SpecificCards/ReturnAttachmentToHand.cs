/*
 * Ability costing 2 that takes an attachment off the board and adds it to hand. GetTargets keeps
 * only attachments whose original owner has room in hand. OnCast deals 1 damage from the current
 * hero to a hero or ally carrying the attachment, destroys the attachment with 99 damage, then
 * moves it from the graveyard to hand.
 */
using System.Collections.Generic;

public class ReturnAttachmentToHand : SpecificCard {

	public ReturnAttachmentToHand(){
	}
	
	public override void Init(){
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;
	}
	
	public override bool CanCast(){
		return GetTargets().Count > 0;
	}
	
	public override int NumberOfTargets(){
		return 1;
	}
	
	public override void StartTargeting(){
		MoveToCastPosition();
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
	}
	
	/// <summary>
	/// The limit is 8 for the current side and 7 otherwise; with 7 cards in hand, the current
	/// side's attachment passes and the other side's fails.
	/// </summary>
	public bool CheckHandSize(ShadowEraCard card){
		int maxHandSize = 7;
		if(card.originalOwner == GameModel.CurSide()) maxHandSize = 8;
		
		if(GameModel.HandCount(card.originalOwner) < maxHandSize) return true;
		
		return false;
	}
	
	public override List<ShadowEraCard> GetTargets(){
		List<ShadowEraCard> targets = GetTargets_AllAttachments(parent);
		
		// After RemoveAt the index steps back, so the element shifted into slot i is still
		// checked.
		for(int i = 0; i < targets.Count; i++){
			if(!CheckHandSize(targets[i])){
				targets.RemoveAt(i);
				i--;
			}
		}
		
		return targets;
	}
	
	public override void OnCast(){
		MoveCastCardToGraveyard();
		
		if(targets[0].attachedTo != null){
			if(targets[0].attachedTo.cardType == CardTypeEnum.Hero || targets[0].attachedTo.cardType == CardTypeEnum.Ally){
				targets[0].attachedTo.Damage(1, 0, GameModel.GetHero());
			}
		}
		targets[0].Damage(99);
		
		GameModel.RemoveGraveyard(targets[0]);
		GameModel.AddHand(targets[0]);
	}
}
