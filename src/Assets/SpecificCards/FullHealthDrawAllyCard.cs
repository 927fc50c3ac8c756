/*
 * Defines a Priest ally that CanCastOnlyOneAlly restricts. It gains 2 attack only while damaged,
 * and at turn end, if still at full health, it draws its owner a card.
 */
using UnityEngine;

public class FullHealthDrawAllyCard : SpecificCard {
	public FullHealthDrawAllyCard() {
	}
	public override void Init() {
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 4;
		parent.attack = 0;
		parent.maxHealth = 5;
	}
	
	public override bool CanCast() {
		return CanCastOnlyOneAlly();
	}
	
	public override int GetAttackValueChange(ShadowEraCard card) {
		if(!GameModel.CheckCanUsePassiveAbilities(parent)) return 0;
		if(card != parent) return 0;
		// At 5 of 5 health the bonus is 0, and at 4 of 5 it is +2.
		if(parent.curHealth == parent.maxHealth) return 0;
		return 2;
	}
	
	public override void OnTurnEnd() {
		if(!GameModel.CheckCanUsePassiveAbilities(parent)) return;
		// Below max health nothing is drawn. At max health, one card goes to the owner's side.
		if(parent.curHealth < parent.maxHealth) return;
		
		GameModel.Draw(parent.ownerSide);
	}
}
