public class DecoyTrap : SpecificCard 
{
	public override void Init()
	{
		parent.cardName = "Decoy Trap";

		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Item; 
		parent.cardSubType = CardSubTypeEnum.Trap; //can be considered either an item or an ability
	
		parent.castCost = 2;
	
		parent.isPlayedFaceDown = true;
	}
	
	public override void OnCast()
	{
		GameModel.AddItem(parent);
	}
	
	
	
	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
    {		
		// Returns 0 to let damage through. A nonzero value both destroys the trap and triggers it.
		if(GameModel.gameData.trapTriggered) //only works if our trap wasn't activated this turn
			return 0;
		
		if(damage <= 0) //nothing to negate
			return 0;
		
		if(check.ownerSide != parent.ownerSide) //negates only damage dealt to allies
			return 0;
		if(check.cardType != CardTypeEnum.Ally)
			return 0;
		
		// Simulated damage never spends the trap, so lookahead does not destroy or trigger it.
		if(GameModel.isSimulating)
			return 0;
		
		parent.Damage(99); //kill ourselves
		GameModel.TriggerTrap(parent); //animate a trap's activation
		
		// Returns more than was dealt, e.g. 3 incoming gives 102, so the whole hit is cancelled
		// whatever the amount.
		return damage + 99; //negate all damage
    }
}
