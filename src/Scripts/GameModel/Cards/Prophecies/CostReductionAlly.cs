using UnityEngine;

public class CostReductionAlly : SpecificCard
{
    // Card Number: 63
    /* Usable By: Priest
       Card Type: Ally
       Attack: 2
       Health: 4
       Casting Cost: 3
       Abilities: The casting cost of allies that cost 5 or greater that you play is -1. This ally has Steadfast while a card is attached to it.
       Rarity: Common
       Card Set: Prophecies
     */
    public CostReductionAlly()
    {
		
    }
    
    public override void Init()
	{
		this.parent.rarity = RarityEnum.Common;
		this.parent.usableBy = UsableBy.Priest;
		this.parent.cardType = CardTypeEnum.Ally;
		this.parent.castCost = 3;
		this.parent.attack = 2;
		this.parent.maxHealth = 4;
	}
	
	/// <summary>
	/// Returns a delta, not a cost. Own allies with a printed castCost of 5 or more get -1, so 5
	/// becomes 4 and 6 becomes 5, while 4 stays 4.
	/// </summary>
	public override int GetSummoningCostIncrease(ShadowEraCard card){
		if (!GameModel.CheckCanUsePassiveAbilities(this.parent))return 0;
		if (card.ownerSide != this.parent.ownerSide)return 0;
		if (card.cardType != CardTypeEnum.Ally)return 0;
		if (card.castCost < 5)return 0;
		return -1;
	}
	
	/// <summary>
	/// Grants Steadfast only to this card itself, and only while at least one card of any owner is
	/// attached.
	/// </summary>
	public override bool CheckHasSteadfast(ShadowEraCard check){		
		if (!GameModel.CheckCanUsePassiveAbilities(this.parent))return false;
		if (check != this.parent)return false;
		if (this.parent.attachedCards.Count == 0)return false;
		return true;
	}
    
}
