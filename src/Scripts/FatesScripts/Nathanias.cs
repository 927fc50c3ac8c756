/// <summary>
/// Defines an ally that draws a card when cast, unless the hand already holds 7. If the drawn card
/// is an ally, it can be summoned for free. drawnCard links OnCast to GetSummoningCostIncrease and
/// is cleared in OnTurnEnd, so the discount lasts only for that turn.
/// </summary>
public class Nathanias : SpecificCard {
	private ShadowEraCard drawnCard;

	public Nathanias() {}

	public override void Init() {
		parent.cardName = "Nathanias";
		parent.rarity = RarityEnum.Epic;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 7;
		parent.attack = 5;
		parent.maxHealth = 8;
	}

	public override bool CanCast() {
		return CanCastOnlyOneAlly();
	}

	public override void OnCast() {
		GameModel.AddAlly(parent);
		if(GameModel.HandCount(parent.ownerSide) == 7) return;
		// An empty deck deals 1 EmptyDeck damage to the hero instead of drawing.
		if(GameModel.DeckCount() == 0) {
			ShadowEraCard hero = GameModel.GetHero();
			if(hero != null) hero.Damage(1, 0, null, false, true, AttackTypeEnum.EmptyDeck);
			return;
		}
		// The top card is read before Draw so the discount can later recognise it.
		drawnCard = GameModel.GetDeck(GameModel.DeckCount() - 1);
		GameModel.Draw(parent.ownerSide);
	}

	public override int GetSummoningCostIncrease(ShadowEraCard card) {
		if(card != drawnCard) return 0;
		if(drawnCard.cardType != CardTypeEnum.Ally) return 0;
		// Negating the cost cancels it entirely; for example, a cost-4 ally gets -4.
		return -drawnCard.castCost;
	}

	public override void OnTurnEnd() {
		drawnCard = null;
	}
}
