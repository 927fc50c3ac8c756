/*
 * A Shadow ally that hits back for 1 when an enemy hero or ally deals it non-combat damage. Its
 * free ability renews 2 resources, and the card destroys itself at the end of that turn.
 * usedAbility links OnUseAbility to OnTurnEnd.
 */
using UnityEngine;

public class DamageReflectCard : SpecificCard {
	
	bool usedAbility;
	
	public DamageReflectCard() {
	}

	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.attackType = AttackTypeEnum.Claw;
		parent.castCost = 2;
		parent.attack = 1;
		parent.maxHealth = 3;
	}
	
	public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di) {
    	if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return;
		}
	
		if (damagedCard != parent) {
			return;
		}
		
		if (di.source == null) {
			return;
		}
		
		if (di.source.ownerSide == parent.ownerSide) {
			return;
		}
		
		if (di.source.cardType != CardTypeEnum.Hero && di.source.cardType != CardTypeEnum.Ally) {
			return;
		}
		
		if (di.source == parent) {
			return;
		}
		
		// A hit that deals 0 damage triggers no reflection.
		if (di.damage == 0) {
			return;
		}
		
		if (di.isCombatDamage) {
			return;
		}
		
		// The reflected point names parent as its source.
		di.source.Damage(1, 0f, parent);
	}
	
	public override int AbilityCost() {
		return 0;
	}
	
    public override bool CanUseAbility() {
    	return true;
    }
    
    public override void OnUseAbility() {
		usedAbility = true;
		
		GameModel.RenewResources(2);
	}
    
    public override void OnTurnEnd() {
        if (usedAbility) {
        	// Damage(99) is how the card destroys itself once the ability has been used this turn.
        	parent.Damage(99);
        }
	}
}
