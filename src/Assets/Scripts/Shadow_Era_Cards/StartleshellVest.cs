/*
 * Armor item whose defense rises by 3 each time its owner's hero takes attack damage since the
 * last turn start.
 */
using UnityEngine;

public class StartleshellVest : SpecificCard {
	/// <summary>
	/// Count of qualifying hits, reset to 0 by OnTurnStart.
	/// </summary>
	private int buffActivated;
	public StartleshellVest(){}
	public override void Init(){
		parent.cardName = "Startleshell Vest";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 2;
		parent.durability = 4;
		parent.defense = 0;
	}
	public override bool CanCast(){
		return true;
	}
	public override void OnAttackDamage(ShadowEraCard attacker, ShadowEraCard target){
		if(target!=GameModel.GetHero(parent))return;
		buffActivated++;
	}
	public override int GetDefenseValueChange(ShadowEraCard card){
		if(parent!=card)return 0;
		// Example: two hits this turn give defense 6, since the base defense is 0.
		return buffActivated*3;
	}
	public override void OnTurnStart () {
		buffActivated = 0;
	}
}
