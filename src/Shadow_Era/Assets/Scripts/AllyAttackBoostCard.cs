/*
 * A human Epic Templar ally that has steadfast on itself. Its ability sets a flag that gives every
 * ally on its side +1 attack until the next turn start. OnUseAbility and OnTurnStart both walk
 * GameModel's allies and call UpdateAttack, so a change of the flag shows at once.
 * GetAttackValueChange supplies the +1 on demand.
 */
using UnityEngine;

public class AllyAttackBoostCard : SpecificCard {	
	
	bool usedAbility;
	
	public AllyAttackBoostCard() {
	}

	public override void Init() {
		parent.rarity = RarityEnum.Epic;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Templar;
		parent.castCost = 6;
		parent.attack = 2;
		parent.maxHealth = 9;
	}
	
	public override bool CanCast() {
		return CanCastOnlyOneAlly();
	}
	
	/// <summary>
	/// Steadfast is granted only to this card itself, and only while passive abilities may be used.
	/// </summary>
	public override bool CheckHasSteadfast(ShadowEraCard check) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return false;
		}
		
		if (check != parent) {
			return false;
		}
		
	    return true;
	}
	
    public override bool CanUseAbility() {
    	return true;
    }
    
	public override int AbilityCost() {
		return 1;
	}
	
    public override void OnUseAbility() {
    	usedAbility = true;
    	
    	for (int i = 0; i < GameModel.AlliesCount(); i++) {
    		GameModel.GetAlly(i).UpdateAttack();
    	}
	}
	
	public override int GetAttackValueChange(ShadowEraCard card) {
		// usedAbility is a bool, so using the ability twice in one turn still adds just 1.
		if (!usedAbility) {
			return 0;
		}
		
		if (card.cardType != CardTypeEnum.Ally) {
			return 0;
		}
		
		if (card.ownerSide != parent.ownerSide) {
			return 0;
		}
		
		return 1;
	}
    
    public override void OnTurnStart() {
        usedAbility = false;
        
    	for (int i = 0; i < GameModel.AlliesCount(); i++) {
    		GameModel.GetAlly(i).UpdateAttack();
    	}
	}
}
