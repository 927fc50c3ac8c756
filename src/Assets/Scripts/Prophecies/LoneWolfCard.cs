/*
 * Defines an ally that gets +2 attack and +2 health only while no other living ally is on its
 * owner's side. Both hooks repeat the same count.
 */
using UnityEngine;

public class LoneWolfCard : SpecificCard {
	public LoneWolfCard() {
	}

	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 4;
		parent.attack = 3;
		parent.maxHealth = 4;
	}

	public override int GetAttackValueChange(ShadowEraCard card) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return 0;
		}

		if (card != parent) {
			return 0;
		}

		int count = 0;
		for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); ++i) {
			ShadowEraCard ally = GameModel.GetAlly(parent.ownerSide, i);
			// Allies at 0 health are ignored even while still listed. Alone, the card shows 5/6.
			// Next to any living ally it falls to its base 3/4.
			if (ally != parent && ally.curHealth > 0) {
				count++;
			}
		}

		if (count != 0) {
			return 0;
		}

		return 2;
	}

	public override int GetHealthValueChange(ShadowEraCard card) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return 0;
		}

		if (card != parent) {
			return 0;
		}
		
		int count = 0;
		for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); ++i) {
			ShadowEraCard ally = GameModel.GetAlly(parent.ownerSide, i);
			if (ally != parent && ally.curHealth > 0) {
				count++;
			}
		}
		
		if (count != 0) {
			return 0;
		}
		
		return 2;
	}
}
