/*
 * Defines an epic weapon: when its hero damages a card on the other side, each side takes the top
 * card of the opposing deck into hand. SetCurSide makes the same calls (HandCount, EnemyDeckCount,
 * AddHand) act for side 0 and then for side 1. The original side is restored afterwards. A side
 * with a full hand takes nothing. A side facing an empty opposing deck deals 1 damage to that
 * opposing hero instead.
 */
using UnityEngine;

public class StealEnemyDeckOnAttackWeapon : SpecificCard {
	public StealEnemyDeckOnAttackWeapon() {}
	public override void Init() {
		parent.rarity = RarityEnum.Epic;
		parent.usableBy = (UsableBy)520;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		
		parent.castCost = 5;
		parent.attack = 2;
		parent.durability = 3;
	}

	public override float AI_ActionScore() {
		return AI_ActionScoreHeroItem();
	}

	public override void OnAttackDamage(ShadowEraCard attacker, ShadowEraCard target) {
		if (GameModel.GetHero(parent) != attacker)
			return;

		if (attacker.ownerSide == target.ownerSide)
			return;

		int curSide = GameModel.CurSide();

		// Side 0 takes first, from side 1's deck; the block below repeats this for side 1.
		GameModel.SetCurSide(0);
		bool drawCard = true;
		if (GameModel.HandCount() == GameModel.MaxHandSize())
			drawCard = false;
		if (GameModel.EnemyDeckCount() == 0) {
			// doingAttackAnimation is lowered only around this 1 damage, then set back to true.
			GameModel.gameData.doingAttackAnimation = false;
			GameModel.GetEnemyHero().Damage(1);
			GameModel.gameData.doingAttackAnimation = true;
			drawCard = false;
		}
		if (drawCard) {
			// The last index is read as the top card. ownerSide is flipped so the card belongs to
			// the side taking it: a side-1 card entering side 0's hand gets ownerSide 0.
			int topcard = GameModel.EnemyDeckCount() - 1;
			ShadowEraCard card = GameModel.GetEnemyDeck(topcard);
			GameModel.RemoveDeck(card);
			card.ownerSide = 1 - card.ownerSide;
			GameModel.AddHand(card);
			if (card.gameObject != null) {
				if (card.ownerSide == 1 && !GameManager.mpIsObserving)
					sTween.rotateBy(card.gameObject, 0.5f, 0f, 0f, 0f, -0.5f);
				Vector3 tempPos = card.gameObject.transform.position;
				tempPos.y += 2f;
				card.gameObject.transform.position = tempPos;
			}
		}

		GameModel.SetCurSide(1);
		drawCard = true;
		if (GameModel.HandCount() == GameModel.MaxHandSize())
			drawCard = false;
		if (GameModel.EnemyDeckCount() == 0) {
			GameModel.gameData.doingAttackAnimation = false;
			GameModel.GetEnemyHero().Damage(1);
			GameModel.gameData.doingAttackAnimation = true;
			drawCard = false;
		}
		if (drawCard) {
			int topcard = GameModel.EnemyDeckCount() - 1;
			ShadowEraCard card = GameModel.GetEnemyDeck(topcard);
			GameModel.RemoveDeck(card);
			card.ownerSide = 1 - card.ownerSide;
			GameModel.AddHand(card);
			if (card.gameObject != null) {
				if (card.ownerSide == 1 && !GameManager.mpIsObserving)
					sTween.rotateBy(card.gameObject, 0.5f, 0f, 0f, 0f, -0.5f);
				Vector3 tempPos = card.gameObject.transform.position;
				tempPos.y += 2f;
				card.gameObject.transform.position = tempPos;
			}
		}

		GameModel.SetCurSide(curSide);
		
		return;
	}

	
}
