/*
 * Priest Templar ally (cost 3, 2/4). When it is in combat with another ally, as attacker or
 * target, and is the only ally on its side, it deals 2 Magic damage to that ally.
 */
using UnityEngine;

public class SindarokApprentice : SpecificCard
{
	public SindarokApprentice() 
	{
	}

	// Useful for setting name, cardtype, castcost, etc.
	public override void Init() {
		parent.cardName = "Sindarok Apprentice";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Templar;
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 4;
	}
	
	public override void OnEnterCombat(ShadowEraCard attacker, ShadowEraCard target) {
		if (attacker != parent && target != parent) {
			return;
		}
		
		// The other combatant is whichever of attacker and target is not this card.
		ShadowEraCard otherCard = attacker;
		if (otherCard == parent) {
			otherCard = target;
		}
		
		if (otherCard.cardType != CardTypeEnum.Ally) {
			return;
		}
		// The count includes the apprentice itself, so one other friendly ally turns the effect
		// off.
		if (GameModel.AlliesCount(parent.ownerSide) > 1) {
			return;
		}
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return;
		}
		
		otherCard.Damage(2, 0, parent, false, false, AttackTypeEnum.Magic);
	}
}
