/*
 * Defines an ally that gains one attack and one health for each other living ally on its owner's
 * side that is card 38 of the Prophecies set. Both stat hooks return the same count, so health
 * always moves with attack.
 */
using UnityEngine;

public class CopyCountBuffCard : SpecificCard {
	public CopyCountBuffCard() {
	}

	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Yari;
		parent.castCost = 3;
		parent.attack = 1;
		parent.maxHealth = 4;
		parent.keywords = KeywordAbilities.Protector;
	}

	public override int GetAttackValueChange(ShadowEraCard card) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return 0;
		}

		if (card != parent) {
			return 0;
		}

		int count = 0;
		// Counts the allies of the owner's side, not of the current side, so the bonus holds on
		// either player's turn. For example, with three copies in play each copy counts two others
		// and shows +2/+2.
		for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); ++i) {
			ShadowEraCard ally = GameModel.GetAlly(parent.ownerSide, i);
			// Hmmm: I think we want to make sure we weren't just killed, so check the curHealth > 0 as well.
			if (ally.IsCardNumber(38, CardSet.Prophecies) && ally != parent && ally.curHealth > 0) {
				count++;
			}
		}
		return count;
	}

	public override int GetHealthValueChange(ShadowEraCard card) {
		// Reuses the attack result, so the health bonus can never differ from the attack bonus.
		return GetAttackValueChange(card);
	}

}
