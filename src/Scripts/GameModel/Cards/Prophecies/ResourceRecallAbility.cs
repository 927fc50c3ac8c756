using UnityEngine;

public class ResourceRecallAbility : SpecificCard
{
    // Card Number: 62
    /* Usable By: Priest
       Card Type: Ability
       Casting Cost: 2
       Abilities: If your hand is not full, put the first card of your resources into your hand. Gain 1 Shadow Energy. Create a new resource.
       Rarity: Common
       Card Set: Prophecies
     */
    public ResourceRecallAbility()
    {
		
    }
    
    public override void Init()
	{
		this.parent.rarity = RarityEnum.Common;
		this.parent.usableBy = UsableBy.Priest;
		this.parent.cardType = CardTypeEnum.Ability;
		this.parent.castCost = 2;
	}
	
	public override void OnCast(){
		// With a full hand the first resource stays in place, but the shadow energy and the new
		// resource are still granted.
		if (GameModel.HandCount() < GameModel.MaxHandSize()){
			ShadowEraCard card = GameModel.GetResource(0);
			GameModel.RemoveResource(card);
			// A resource with originalCardNumber 0 is removed but not returned to hand. Otherwise
			// it is restored to its original card first.
			if (card.originalCardNumber != 0){
				card.SetCard(card.originalCardNumber, card.ownerSide);
				GameModel.AddHand(card);			
			}
		}
		GameModel.GetHero().SetShadowEnergy( GameModel.GetHero().shadowEnergy + 1 );
		
		GameModel.CreateResource( this.parent.ownerSide );
		
		this.MoveCastCardToGraveyard();
	}
	
    
}
