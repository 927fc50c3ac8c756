/*
 * Priest Templar ally (cost 5, 2/6) with two passives, both gated by CheckCanUsePassiveAbilities.
 * Magic-type attacks against a target not on Alysia's side get +1. Non-combat Magic damage to
 * cards on the other side gets a reduction of -1.
 */
using UnityEngine;

public class JusticarAlysia : SpecificCard
{
	public JusticarAlysia() 
	{
	}

	// Useful for setting name, cardtype, castcost, etc.
	public override void Init() {
		parent.cardName = "Justicar Alysia";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Templar;
		parent.castCost = 5;
		parent.attack = 2;
		parent.maxHealth = 6;
		parent.attackType = AttackTypeEnum.Magic;
	}
	
	public override bool CanCast() {
		return CanCastOnlyOneAlly();
	}
	
	public override int GetAttackDamageIncrease(ShadowEraCard check, int damage) {
		// The target is read from the shared gameData.target rather than a parameter, so it must
		// already be set for the current attack.
		ShadowEraCard target = GameModel.gameData.target;
		ShadowEraCard attacker = check;
		
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return 0;
		}
		if (attacker.attackType != AttackTypeEnum.Magic) {
			return 0;
		}
		// Example: a Magic attacker hitting a card on Alysia's own side gets 0, and hitting the
		// other side gets 1.
		if (target.ownerSide == parent.ownerSide) {
			return 0;
		}
		return 1;
	}
	
	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
		// Combat damage and non-Magic damage return 0 before the passive check is made.
		if (isCombatDamage) {
			return 0;
		}
		if (damageType != AttackTypeEnum.Magic) {
			return 0;
		}
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return 0;
		}
		if (check.ownerSide == parent.ownerSide) {
			return 0;
		}
		return -1;
	}
}
