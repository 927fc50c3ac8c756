using UnityEngine;

public class HiddenAllyCard : SpecificCard
{
    // Card Number: 57
    /* Usable By: Hunter
       Card Type: Ally
       Attack: 3
       Health: 4
       Casting Cost: 3
       Abilities: Spend 2 Shadow Energy - Hidden until your next turn.
       Rarity: Uncommon
       Card Set: Prophecies
     */
    private bool usedAbility;
    public HiddenAllyCard()
    {
		
    }
    
    public override void Init()
	{
		this.parent.rarity = RarityEnum.Uncommon;
		this.parent.usableBy = UsableBy.Hunter;
		this.parent.cardType = CardTypeEnum.Ally;
		this.parent.castCost = 3;
		this.parent.attack = 3;
		this.parent.maxHealth = 4;
		this.parent.usesShadowEnergy = true;
	}
	
	public override bool CanCast(){
		return this.CanCastOnlyOneAlly();
	}
	
	/// <summary>
	/// The ability is always available. Its cost comes from AbilityCost.
	/// </summary>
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
	/// Clearing the flag at turn start ends the hidden effect.
	/// </summary>
	public override void OnTurnStart(){
		this.usedAbility = false;
	}
	
	/// <summary>
	/// While the ability is active, only this card stops being targetable, and only if
	/// CheckCanUseHidden allows it.
	/// </summary>
	public override bool CanBeTargeted(ShadowEraCard check, ShadowEraCard targeter){
		if (!this.usedAbility)return true;
		if (check != this.parent)return true;
		if (!GameModel.CheckCanUseHidden(check))return true;
		return false;
	}
    
}
