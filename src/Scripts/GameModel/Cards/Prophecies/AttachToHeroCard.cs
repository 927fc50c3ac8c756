using UnityEngine;

/// <summary>
/// Attachment for the hero. While attached, the destruction of any item on its owner's side draws
/// that side one card.
/// </summary>
public class AttachToHeroCard : SpecificCard
{
    // Card Number: 55
    /* Usable By: Hunter
       Card Type: Ability - Attachment
       Casting Cost: 4
       Abilities: Attach an allied hero.
       Whenever an allied Item is destroyed, draw.
       Rarity: Common
       Card Set: Prophecies
     */
    public AttachToHeroCard()
    {
		
    }
    
    public override void Init()
	{
		this.parent.rarity = RarityEnum.Common;
		this.parent.usableBy = UsableBy.Hunter;
		this.parent.cardType = CardTypeEnum.Ability;
		this.parent.cardSubType = CardSubTypeEnum.Attachment;
		this.parent.castCost = 4;
	}
	
	public override void OnCast(){
		GameModel.GetHero().AttachCard(this.parent);
	}
	
	public override bool CanCast(){
		return this.CanCastAttachmentOnHero();
	}
	
	/// <summary>
	/// Only items on this card's own side trigger a draw. Enemy items and non-item cards are
	/// ignored.
	/// </summary>
	public override void OnDestroyed(ShadowEraCard card){
		if (card.cardType != CardTypeEnum.Item)return;
		if (card.ownerSide != this.parent.ownerSide)return;
		GameModel.Draw(this.parent.ownerSide);
	}
    
}
