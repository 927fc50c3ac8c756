/*
 * A support ability that, once cast, sits among the items and adds 2 attack to each ally on its
 * owner's side until the start of the owner's next turn. While it is in play, damage to the
 * owner's hero is refused. OnCast, OnSummoned and OnKilled ask allies to recompute their attack.
 * The bonus itself comes from GetAttackValueChange, which the killed flag switches off for the
 * final recalculation.
 */
using UnityEngine;

public class AllyAttackAuraCard : SpecificCard {
	
	/// <summary>
	/// Set in OnKilled so GetAttackValueChange returns 0 while allies recompute attack as the card
	/// leaves play; cleared again on each cast.
	/// </summary>
	private bool killed;

	public AllyAttackAuraCard() {}

	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Support;
		parent.castCost = 4;
	}

	public override bool CanCast() {
		// Refuses the cast while any item with card number 117 from set 0 is already in play.
		for(int i = 0; i < GameModel.ItemsCount(); i++) {
			if(GameModel.GetItem(i).cardNumber == 117 && 
				GameModel.GetItem(i).cardSet == 0) {
				return false;
			}
		}
		return true;
	}

	public override bool CanBeDamaged(ShadowEraCard check) {
		// Returns false only for the hero of the parent's side; every other card can be damaged as
		// usual.
		if(check == GameModel.GetHero(parent)) {
			return false;
		}
		return true;
	}

	public override void OnCast() {
		killed = false;
		// Added to the items before the refresh loop, so the aura is already in play when each
		// ally's attack is recomputed.
		GameModel.AddItem(parent);
		for(int i = 0; i < GameModel.AlliesCount(); i++) {
			ShadowEraCard card = GameModel.GetAlly(i);
			card.UpdateAttack();
		}
	}

	public override void OnSummoned(ShadowEraCard card) {
		// Allies summoned on the owner's side while the aura is in play get the bonus applied at
		// once; other sides are left alone.
		if(card.ownerSide == parent.ownerSide) {
			card.UpdateAttack();
		}
	}

	public override void OnKilled() {
		killed = true;
		int curSide = GameModel.CurSide();
		// Temporarily makes the owner's side current so the ally loop walks the owner's allies
		// even when the card dies on another side's turn; the previous side is restored
		// afterwards.
		GameModel.SetCurSide(parent.ownerSide);
		for(int i = 0; i < GameModel.AlliesCount(); i++) {
			ShadowEraCard card = GameModel.GetAlly(i);
			card.UpdateAttack();
		}
		GameModel.SetCurSide(curSide);
	}

	public override void OnTurnStart() {
		// Only the start of the owner's own turn destroys the card, so the bonus lasts through the
		// opponent's turn.
		if(GameModel.CurSide() != parent.ownerSide) {
			return;
		}
		parent.DestroyCard();
	}

	public override int GetAttackValueChange(ShadowEraCard card) {
		// Bonus rule: 2 for allies on the owner's side while not killed, 0 for anything else,
		// including heroes and enemy allies. Example: an owned ally with base attack 3 shows 5.
		if(killed) {
			return 0;
		}
		if(card.ownerSide != parent.ownerSide) {
			return 0;
		}
		if(card.cardType != CardTypeEnum.Ally) {
			return 0;
		}
		return 2;
	}

	public override float AI_ActionScore() {
		// Counts allies ready to attack. With none the score is -100; otherwise it is 2/3 per
		// ready ally, so two ready allies give 4/3.
		int avail = 0;
		for(int i = 0; i < GameModel.AlliesCount(); i++) {
			ShadowEraCard card = GameModel.GetAlly(i);
			if(!card.isExhausted && card.CanAttack()) {
				avail++;
			}
		}
		if(avail == 0) {
			return -100;
		}
		float val = ((float)avail) * 2;
		return val / 3;
	}
}
