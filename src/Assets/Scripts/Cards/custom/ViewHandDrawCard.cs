/*
 * A Rogue support card that lasts for one turn. OnCast puts it among the items, draws a card for
 * the current side and refreshes allies so each own ally gains +1 attack through
 * GetAttackValueChange. CanViewEnemyHand lets its owner see the enemy hand. OnTurnEnd moves it to
 * the graveyard and reuses OnKilled to refresh attacks, which removes the bonus.
 */
using UnityEngine;

public class ViewHandDrawCard : SpecificCard {
	public ViewHandDrawCard() {}

	public override void Init() {
		this.parent.rarity = RarityEnum.Common;
		this.parent.usableBy = UsableBy.Rogue;
		this.parent.cardType = CardTypeEnum.Ability;
		this.parent.cardSubType = CardSubTypeEnum.Support;
		this.parent.castCost = 3;
	}

	public override bool CanCast() {
		return CanCastOnlyOneItem();
	}

	public override void OnCast() {
		GameModel.AddItem(parent);
		GameModel.Draw(GameModel.CurSide());
		
		for(int i=0; i<GameModel.AlliesCount(); i++) {
			ShadowEraCard card = GameModel.GetAlly(i);
			card.UpdateAttack();
		}
	}

	public override void OnSummoned(ShadowEraCard card) {
		// Only own-side allies need a refresh. An ally with 2 attack that is summoned while the
		// card is active shows 3.
		if(card.ownerSide == parent.ownerSide && card.cardType == CardTypeEnum.Ally) {
			card.UpdateAttack();
		}
	}

	public override void OnKilled() {
		// The current side is switched to the owner so that AlliesCount and GetAlly reach the
		// owner's allies, and the saved side is restored afterwards.
		int check = GameModel.CurSide();
		GameModel.SetCurSide(parent.ownerSide);

		for(int i=0; i<GameModel.AlliesCount(); i++) {
			ShadowEraCard card = GameModel.GetAlly(i);
			card.UpdateAttack();
		}

		GameModel.SetCurSide(check);
	}

	public override void OnTurnEnd() {
		GameModel.AddGraveyard(parent);
		this.OnKilled();
	}

	// returns the amount to add to the given card's attack
	public override int GetAttackValueChange(ShadowEraCard card) {
		if(card.ownerSide != parent.ownerSide) {
			return 0;
		}

		if(card.cardType != CardTypeEnum.Ally) {
			return 0;
		}

		return 1;
	}

	/// <summary>
	/// checkSide is compared with the card's owner, so only that side gains the view of the other
	/// hand.
	/// </summary>
	public override bool CanViewEnemyHand(int checkSide) {
		if(checkSide == parent.ownerSide)
			return true;

		return false;
	}
}
