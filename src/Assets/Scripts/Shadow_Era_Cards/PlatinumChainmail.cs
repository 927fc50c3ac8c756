/*
 * Armor item with defense 1 and durability 2. It adds 1 damage in fights between its owner's
 * allies and allies costing 2 or less, and its owner's hero loses one less durability in such
 * fights. Each hook reads the current attacker and target from GameModel.gameData, so its answer
 * depends on those being set for the fight being resolved.
 */
using UnityEngine;

public class PlatinumChainmail : SpecificCard {
	public PlatinumChainmail(){}
	public override void Init(){
		parent.cardName = "Platinum Chainmail";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 2;
		parent.defense = 1;
		parent.durability = 2;
	}
	public override int GetAttackDamageIncrease(ShadowEraCard check, int dmg){
		if(check.ownerSide!=parent.ownerSide)return 0;
		if(check.cardType!=CardTypeEnum.Ally)return 0;
		// Applies when an own ally attacks an ally costing 0 to 2; a target costing 3 gets no
		// bonus.
		if(GameModel.gameData.target.cardType!=CardTypeEnum.Ally)return 0;
		if(GameModel.gameData.target.castCost>2)return 0;
		return 1;
	}
	public override int GetDefendDamageIncrease(ShadowEraCard check, int dmg){
		if(check.ownerSide!=parent.ownerSide)return 0;
		if(check.cardType!=CardTypeEnum.Ally)return 0;
		// Mirror case: an own ally defending against an attacking ally that costs 2 or less.
		if(GameModel.gameData.attacker.cardType!=CardTypeEnum.Ally)return 0;
		if(GameModel.gameData.attacker.castCost>2)return 0;
		return 1;
	}
	public override int GetExtraDurabilityLoss(ShadowEraCard card){
		if(card!=parent)return 0;
		// Returning -1 takes one point off the durability this armor loses when its owner's hero
		// attacks, or is attacked by, an ally costing 2 or less.
		if(GameModel.gameData.attacker==GameModel.GetHero(parent.ownerSide)&&GameModel.gameData.target.cardType==CardTypeEnum.Ally&&GameModel.gameData.target.castCost<=2)return -1;
		if(GameModel.gameData.target==GameModel.GetHero(parent.ownerSide)&&GameModel.gameData.attacker.cardType==CardTypeEnum.Ally&&GameModel.gameData.attacker.castCost<=2)return -1;
		return 0;
	}
}
