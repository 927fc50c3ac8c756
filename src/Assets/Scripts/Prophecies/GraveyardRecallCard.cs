/*
 * Defines a lingering ability that returns up to two allies from the graveyard to hand. While it
 * stays in play as an item, the owner's Undead allies get +1 attack. When it next receives
 * OnTurnStart it damages itself. The dying flag lets that final attack refresh drop the bonus.
 */
using UnityEngine;

public class GraveyardRecallCard : SpecificCard {
	private bool dying;

	public GraveyardRecallCard() {
	}

	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Support;
		parent.castCost = 4;
	}

	public override bool CanCast() {
		return true;
	}

	public override void OnCast() {
		dying = false;
		// The card is kept in play as an item so that GetAttackValueChange keeps applying to
		// allies.
		GameModel.AddItem(parent);

		// Each pass checks hand room again and scans from the newest graveyard card down, taking
		// the first returnable ally. If only one ally qualifies, only one is returned.
		for (int i = 0; i < 2; ++i) {
			if (GameModel.HandCount() < GameModel.MaxHandSize()) {
				for (int j = GameModel.GraveyardCount() - 1; j >= 0; j--) {
					ShadowEraCard card = GameModel.GetGraveyard(j);
					if (card.cardType == CardTypeEnum.Ally && GameModel.CheckCanReturnToHand(card)) {
						GameModel.RemoveGraveyard(card);
						card.ownerSide = GameModel.CurSide();
						GameModel.AddHand(card);
						break;
					}
				}
			}
		}

		// Refreshes every ally's attack so that the Undead bonus shows at once.
		for (int i = 0; i < GameModel.AlliesCount(); ++i) {
			GameModel.GetAlly(i).UpdateAttack();
		}
	}

	public override int GetAttackValueChange(ShadowEraCard card) {
		if (card.ownerSide != parent.ownerSide) {
			return 0;
		}

		if (card.cardType != CardTypeEnum.Ally) {
			return 0;
		}

		if (card.cardSubType != CardSubTypeEnum.Undead) {
			return 0;
		}

		if (dying) {
			return 0;
		}

		return 1;
	}

	public override void OnTurnStart() {
		// The flag is set before the damage and the refresh, so the refresh sees a bonus of 0.
		dying = true;
		parent.Damage(99);
		for (int i = 0; i < GameModel.AlliesCount(); ++i) {
			GameModel.GetAlly(i).UpdateAttack();
		}
	}
}
