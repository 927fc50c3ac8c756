/*
 * Rogue weapon that, when its hero deals lethal combat damage to an enemy Ally, discards one card
 * from the hand of that Ally's owner. The card is not picked at random: its index comes from a
 * fixed formula over mid or qid and a deck count.
 */
using UnityEngine;

public class ThoughtripperCutlassCard : SpecificCard {
	public ThoughtripperCutlassCard() {}
	public override void Init() {
		parent.cardName = "Thoughtripper's Cutlass";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		parent.castCost = 5;
		parent.attack = 2;
		parent.durability = 3;
	}
	
    public override bool CanCast() {
        return true;
    }

	public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di) {
		if (di.source!=GameModel.GetHero(parent.ownerSide)) {
			return;
		}		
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
		
		if (GameModel.HandCount(damagedCard.ownerSide)>0) {
			int oldSide = GameModel.CurSide();
			// Making the wielder's side current makes EnemyHand calls refer to the opponent's
			// hand; the old side is restored before the discard event fires.
			GameModel.SetCurSide(parent.ownerSide);
			int index = 0;
			if (GameManager.mid!=0) {
				// With mid 5, a deck count of 20 and 4 cards in the enemy hand, (613+5+20)%4 =
				// 638%4 = 2, so the third card is taken.
				index = (613+GameManager.mid+GameModel.DeckCount())%GameModel.EnemyHandCount();
			} else {
				index = (613+GameManager.qid+GameModel.DeckCount())%GameModel.EnemyHandCount();
			}
			ShadowEraCard card = GameModel.GetEnemyHand(index);
			int ownerSide = card.ownerSide;
			GameModel.RemoveHand(card);
			// ownerSide is set to the current side before AddGraveyard runs; the discard event
			// still reports the hand's original owner.
			card.ownerSide = GameModel.CurSide();
			GameModel.AddGraveyard(card);
			GameModel.SetCurSide(oldSide);
			GameModel.OnDiscardFromHand(ownerSide);
		}
	}
}
