/*
 * Weapon that, when its hero deals lethal combat damage to an enemy Ally, deals 1 damage to that
 * Ally's hero and marks the Ally for exile instead of the graveyard. It also reports that it
 * cannot be destroyed through CheckCanItemBeDestroyed.
 */
using UnityEngine;

public class LythianSledgehammerCard : SpecificCard {
	public LythianSledgehammerCard() {}
	public override void Init() {
		parent.cardName = "Lythian Sledgehammer";
		parent.rarity = RarityEnum.Epic;
		parent.usableBy = (UsableBy)(UsableBy.Warrior | UsableBy.Mage);
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		parent.castCost = 6;
		parent.attack = 2;
		parent.durability = 5;
	}
	
    public override bool CanCast() {
        return true;
    }

	public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di) {
		if (di.source!=GameModel.GetHero(parent.ownerSide)) {
			return;
		}
		// Lethal means damage at least equal to current health: 3 damage passes on a 3-health Ally
		// and returns on a 4-health one.
		if (di.damage<damagedCard.curHealth) {
			return;
		}
		if (!GameModel.gameData.inCombat) {
			return;
		}
		if (damagedCard.cardType!=CardTypeEnum.Ally) {
			return;
		}
		if (damagedCard.ownerSide==parent.ownerSide) {
			return;
		}
		
		GameModel.GetHero(damagedCard).Damage(1,0f,GameModel.GetHero(parent.ownerSide),false,false);
		// Set before the Ally is moved, so the move to the graveyard sends it out of the game
		// instead.
		damagedCard.exileWhenMovedToGraveyard = true;
	}
	
	/// <summary>
	/// False only for this weapon itself; every other item may be destroyed.
	/// </summary>
	public override bool CheckCanItemBeDestroyed(ShadowEraCard card) {
		if (card==parent) {
			return false;
		}
		return true;
	}
}
