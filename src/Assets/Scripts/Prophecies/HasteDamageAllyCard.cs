/*
 * Defines an ally that adds 2 through both its attack and its defend damage hooks, but only when
 * the other combatant is an ally. When summoned, it gains haste if the enemy has more allies than
 * its own side.
 */
using UnityEngine;

public class HasteDamageAllyCard : SpecificCard {
	public HasteDamageAllyCard() {
	}

	public override void Init() {
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 5;
		parent.attack = 2;
		parent.maxHealth = 4;
	}

	public override int GetAttackDamageIncrease(ShadowEraCard check, int dmg) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return 0;
		}

		if (check != parent) {
			return 0;
		}

		// Reads the current combat target from shared game data, so an attack on a hero gets no
		// bonus.
		if (GameModel.gameData.target.cardType != CardTypeEnum.Ally) {
			return 0;
		}

		return 2;
	}

	public override int GetDefendDamageIncrease(ShadowEraCard check, int dmg) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return 0;
		}

		if (check != parent) {
			return 0;
		}

		if (GameModel.gameData.attacker.cardType != CardTypeEnum.Ally) {
			return 0;
		}

		return 2;
	}

	public override void OnSummoned(ShadowEraCard card) {
		if (card != parent) {
			return;
		}

		// Example: with the enemy at 2 allies and only this card on its side (1), haste applies.
		// With the enemy at 2 and its own side at 2, the method returns.
		if (GameModel.EnemyAlliesCount() <= GameModel.AlliesCount()) {		// don't count ourself.
			return;
		}

		// If card 89 of Prophecies is already attached, the method leaves haste to that card and
		// does not call BenefitFromHaste.
		for (int i = 0; i < parent.attachedCards.Count; ++i) {
			if (parent.attachedCards[i].cardNumber == 89 && parent.attachedCards[i].cardSet == CardSet.Prophecies) {		// ps164 - 65. Mana Boost - Ally attached to you has haste
				return;
			}
		}

		parent.BenefitFromHaste();
	}
}
