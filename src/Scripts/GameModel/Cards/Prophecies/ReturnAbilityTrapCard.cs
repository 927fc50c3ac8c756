using UnityEngine;

public class ReturnAbilityTrapCard : SpecificCard
{
    // Card Number: 56
    /* Usable By: Hunter
       Card Type: Item - Trap
       Casting Cost: 2
       Abilities: Play this card face-down. When an enemy would cast an ability from hand, cancel that ability and return the card to its owner's hand. Trigger - destroy this card.
       Rarity: Common
       Card Set: Prophecies
     */
    public ReturnAbilityTrapCard()
    {
		
    }
    
    public override void Init()
	{
		this.parent.rarity = RarityEnum.Common;
		this.parent.usableBy = UsableBy.Hunter;
		this.parent.cardType = CardTypeEnum.Item;
		this.parent.cardSubType = CardSubTypeEnum.Trap;
		this.parent.isPlayedFaceDown = true;
		this.parent.castCost = 2;
	}
	
	public override bool CanCast(){
		return true;
	}
	
	public override void OnCast(){
		GameModel.AddItem( this.parent );
	}
	
	/// <summary>
	/// Fires only for an enemy card of type Ability cast from hand (isAbility false). It does not
	/// fire once the cast is already cancelled or a trap has already triggered.
	/// </summary>
	public override void OnBeforeCardCast(ShadowEraCard card, bool isAbility){
		if (GameModel.gameData.cancelCast)return;
		if (card.ownerSide == this.parent.ownerSide)return;
		if (card.cardType != CardTypeEnum.Ability || isAbility)return;
		if (GameModel.gameData.trapTriggered)return;
		if ( this.CanReturnToOwnersHand(card, -1) ){
			
			GameModel.gameData.cancelCast = true;
			card.ClearTargets();
			// Ownership is reset to originalOwner before the card goes back to hand.
			card.ownerSide = card.originalOwner;
			GameModel.AddHand(card);
			// The trap is destroyed before it is reported as triggered.
			this.parent.Damage(99);
			GameModel.TriggerTrap(this.parent);
		}
	}
	
    
}
