/*
 * Defines an ally that, while passives work and its owner has two or more allies, gains one attack
 * and cannot be attacked.
 */
using UnityEngine;

public class EleanorCard : SpecificCard {
	public EleanorCard() {
	}
	
	public override void Init() {
		parent.cardName = "Eleanor";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 2;
		parent.attack = 2;
		parent.maxHealth = 1;
	}
	
	public override bool CanCast() {
		return CanCastOnlyOneAlly();
	}
	
	public override int GetAttackValueChange(ShadowEraCard card) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return 0;
		}
		
		if (card != parent) {
			return 0;
		}
		
		// The count covers the owner's whole ally list, Eleanor included if she is in it. So
		// Eleanor plus one other ally gives 2, and she gets +1.
		if (GameModel.AlliesCount(parent.ownerSide) >= 2) {
			return 1;
		}
		
		return 0;
	}
	
	public override bool CanBeAttacked(ShadowEraCard check) {
		if (check != parent) {
			return true;
		}
		
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return true;
		}
		
		return GameModel.AlliesCount(parent.ownerSide) < 2;
	}
}
