/*
 * Rogue ally (cost 3, 2/5) with an ability that costs 0 and calls RenewResources(2). The ability
 * is usable only after an item was summoned this turn.
 */
using UnityEngine;

public class WilySmuggler : SpecificCard
{
	public WilySmuggler() 
	{
	}
	
	// Useful for setting name, cardtype, castcost, etc.
	public override void Init() {
		parent.cardName = "Wily Smuggler";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 5;
	}
	
	public override bool CanUseAbility() {
		return GameModel.gameData.itemWasSummonedThisTurn;
	}
	
	/// <summary>
	/// With a cost of 0, only the gameData.itemWasSummonedThisTurn flag limits use.
	/// </summary>
	public override int AbilityCost() {
		return 0;
	}
	
	public override void OnUseAbility() {
		GameModel.RenewResources(2);
	}
}
