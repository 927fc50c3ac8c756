/*
 * Ally with 5 attack and 5 health that gives its hero 1 shadow energy when an ally it dealt lethal
 * damage to is destroyed. OnDamage records an ally when damage from this card is at least that
 * ally's current health, and OnDestroyed pays out only for recorded allies. Both do nothing while
 * passive abilities are blocked. The record is emptied at each turn start and end, so the
 * destruction must follow within the same turn.
 */
using System.Collections.Generic;

public class KillTrackingAlly : SpecificCard {
	
	private List<ShadowEraCard> alliesKilledByThisAlly = new List<ShadowEraCard>();

	public KillTrackingAlly(){
	}

	public override void Init(){
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 5;
		parent.attack = 5;
		parent.maxHealth = 5;
		parent.attackType = AttackTypeEnum.Claw;
	}
	
	public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di){
		if(!GameModel.CheckCanUsePassiveAbilities(parent)) return;
		if(damagedCard.cardType != CardTypeEnum.Ally) return;
		if(di.damage < damagedCard.curHealth) return; // this damage doesnt kill the ally
		if(di.source == null) return;
		
		if(di.source == parent){
			alliesKilledByThisAlly.Add(damagedCard);
		}
	}
	
	public override void OnDestroyed(ShadowEraCard card){
		if(!GameModel.CheckCanUsePassiveAbilities(parent)) return;
		if(card.cardType != CardTypeEnum.Ally) return;
		
		if(alliesKilledByThisAlly.Contains(card)){
			GameModel.GetHero(parent).SetShadowEnergy(GameModel.GetHero(parent).shadowEnergy + 1);
		}
	}
	
	public override void OnTurnStart(){
		alliesKilledByThisAlly.Clear();
	}
	
	public override void OnTurnEnd(){
		alliesKilledByThisAlly.Clear();
	}
}
