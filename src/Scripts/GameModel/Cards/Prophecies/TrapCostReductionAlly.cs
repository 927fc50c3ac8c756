using UnityEngine;

public class TrapCostReductionAlly : SpecificCard
{
    // Card Number: 60
    /* Usable By: Hunter
       Card Type: Ally
       Attack: 1
       Health: 2
       Casting Cost: 1
       Abilities: Spend 2 Shadow Energy - Until the next card is cast this turn, your Trap cards cost 10 less.
       Rarity: Uncommon
       Card Set: Prophecies
     */
    private bool usedAbility;
    public TrapCostReductionAlly()
    {
		
    }
    
    public override void Init()
	{
		this.parent.rarity = RarityEnum.Uncommon;
		this.parent.usableBy = UsableBy.Hunter;
		this.parent.cardType = CardTypeEnum.Ally;
		this.parent.castCost = 1;
		this.parent.attack = 1;
		this.parent.maxHealth = 2;
	}
	
	public override bool CanCast(){
		return true;
	}
	
	public override bool CanUseAbility(){
		return true;
	}
	
	public override int AbilityCost(){
		return 2;
	}
	
	public override void OnUseAbility(){
		this.usedAbility = true;
	}
	
	/// <summary>
	/// While active, own Trap cards get -10 whatever their printed cost.
	/// </summary>
	public override int GetSummoningCostIncrease(ShadowEraCard card){
		if (!this.usedAbility)return 0;
		if (card.ownerSide != this.parent.ownerSide)return 0;
		if (card.cardSubType != CardSubTypeEnum.Trap)return 0;
		
		return -10;
	}
	
	/// <summary>
	/// Any card passed to OnCardCast clears the flag, so the discount covers at most one cast.
	/// </summary>
	public override void OnCardCast(ShadowEraCard card){
		this.usedAbility = false;
	}
	
	/// <summary>
	/// Also cleared at turn start, so an unused discount does not carry into a later turn.
	/// </summary>
	public override void OnTurnStart(){
		this.usedAbility = false;
	}
    
}
