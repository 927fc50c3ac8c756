/*
 * Defines a Rogue ally that has stealth while its side has more allies than the opponent and draws
 * its owner a card when destroyed. Both effects apply only while passive abilities are usable.
 */
using UnityEngine;

public class StealthDrawAllyCard : SpecificCard {
	public StealthDrawAllyCard() {
	}
	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 3;
		parent.attack = 3;
		parent.maxHealth = 2;
	}
	
	public override bool CheckHasStealth(ShadowEraCard check) {
		if(check != parent) return false;
		if(!GameModel.CheckCanUsePassiveAbilities(parent)) return false;
		// Here 1 - ownerSide is the other side. For example, owner 2 allies against opponent 2
		// gives no stealth, and owner 2 against opponent 1 gives stealth.
		if(GameModel.AlliesCount(1 - parent.ownerSide) < GameModel.AlliesCount(parent.ownerSide)) return false;
		return true;
	}
	
	public override void OnDestroyed(ShadowEraCard card) {
		if(card != parent) return;
		if(!GameModel.CheckCanUsePassiveAbilities(parent)) return;
		
		// Only the destruction of this card triggers the draw.
		GameModel.Draw(parent.ownerSide);
	}
}
