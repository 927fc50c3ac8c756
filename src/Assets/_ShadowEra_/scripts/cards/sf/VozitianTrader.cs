/*
 * Rogue ally (cost 3, 3/4) that gains 1 base attack each time its owner casts an item, while its
 * passives are usable.
 */
using UnityEngine;

public class VozitianTrader : SpecificCard
{
	public VozitianTrader() 
	{
	}
	
	// Useful for setting name, cardtype, castcost, etc.
	public override void Init() {
		parent.cardName = "Vozitian Trader";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 3;
		parent.attack = 3;
		parent.maxHealth = 4;
	}
	
	public override void OnCardCast(ShadowEraCard card)
	{
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return;
		}
		
		if (card.cardType != CardTypeEnum.Item) {
			return;
		}
		
		// An item cast by the other side gives no gain, but attack is still recalculated.
		if (card.ownerSide == parent.ownerSide) {
			parent.GainBaseAttack(1);
		}
		parent.UpdateAttack();
	}
	
}
