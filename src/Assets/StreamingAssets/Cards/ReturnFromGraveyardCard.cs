using UnityEngine;

public class ReturnFromGraveyardCard : SpecificCard {

	public ReturnFromGraveyardCard() {}

	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Undead;
		parent.castCost = 5;
		parent.attack = 5;
		parent.maxHealth = 4;
	}

	public override void OnSummoned(ShadowEraCard obj)
	{
		// Once summonedAlready is set, later summons return nothing.
		if (parent.summonedAlready) {
			return;
		}

		// OnSummoned sees every summon; only this card's own summon triggers the return.
		if (obj != parent) {
			return;
		}

		// check if there is space in the hand
		if (GameModel.HandCount () < GameModel.MaxHandSize ())
		{
			int length = GameModel.GraveyardCount ();

			// loop backwards as we will be deleting graveyard items
			for (int i = length - 1; i >= 0; i--) {
				ShadowEraCard curCard = GameModel.GetGraveyard (i);

				// is it a valid card?
				if (curCard.cardType == CardTypeEnum.Ally && curCard.CanBeTargetedBy (parent) && GameModel.CheckCanReturnToHand(curCard)) {
					// can only return to hand once
					GameModel.AddHand (curCard);
					GameModel.RemoveGraveyard (curCard);
					// Ends after the first match, so at most one ally returns, taken from the
					// highest index that qualifies.
					break;
				}
			}
		}
	}
}
