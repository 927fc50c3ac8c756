/*
 * An ally whose attack and health each rise by 1 per living enemy ally with castCost 3 or more, up
 * to +2. GetHealthValueChange and GetAttackValueChange run the same count and apply it only to
 * this card.
 */
using UnityEngine;

public class EnemyHeavyAllyBonusCard : SpecificCard {	
	public EnemyHeavyAllyBonusCard() {
	}

	public override void Init() {
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 2;
		parent.attack = 1;
		parent.maxHealth = 3;
	}
	
    public override bool CanCast() {
        return CanCastOnlyOneAlly();
    }
	
	public override int GetHealthValueChange(ShadowEraCard card) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return 0;
		}
		
		if (card != parent) {
			return 0;
		}
		
		int health = 0;
		
		// With sides numbered 0 and 1, 1 - ownerSide is the opposing side.
		for (int i = 0; i < GameModel.AlliesCount(1 - parent.ownerSide); i++) {
			ShadowEraCard ally = GameModel.GetAlly(1 - parent.ownerSide, i);
			
			if ( ally.castCost >= 3 && ally.curHealth > 0 ) {
				health++;
			}
		}
		
		// For example, three qualifying enemies give 3, which is capped to 2. An enemy with
		// curHealth 0 is skipped, so a dying ally stops counting before it leaves play.
		if (health > 2) {
			health = 2;
		}
		
		return health;
	}

	public override int GetAttackValueChange(ShadowEraCard card) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return 0;
		}
		
		if (card != parent) {
			return 0;
		}
		
		int attack = 0;
		
		for (int i = 0; i < GameModel.AlliesCount(1 - parent.ownerSide); i++) {
			ShadowEraCard ally = GameModel.GetAlly(1 - parent.ownerSide, i);
			
			if ( ally.castCost >= 3 && ally.curHealth > 0 ) {
				attack++;
			}
		}
		
		if (attack > 2) {
			attack = 2;
		}
		
		return attack;
	}
}
