/*****************
 * Birth Canal
 * 
 * Return all friendly dead allies to your deck.
 *****************/
public class ResurrectAlliesCard : SpecificCard
{
	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
	}

	public override bool CanCast()
	{
		// go through graveyard
		for (int i = 0; i < GameModel.GraveyardCount(); i++) {
			if ((GameModel.GetGraveyard(i).cardType == CardTypeEnum.Ally)
				&& GameModel.GetGraveyard(i).CanBeTargetedBy(parent)) {
				return true;
			}
		}
		return false;
	}

	public override void OnCast()
	{
		MoveToCastPosition();
		MoveCameraToPlayer();

		Gameplay.CallbackFunction d = new Gameplay.CallbackFunction(OnEffectDone);
		// The effect is placed on the first graveyard entry, which exists whenever CanCast
		// returned true; the return itself happens in OnEffectDone once the effect ends.
		DoEffect("sfx/RessurectionPriest", GameModel.GetGraveyard(0), 4f, d, false);
	}

	public void OnEffectDone()
	{
		// loop in reverse
		for (int i = GameModel.GraveyardCount() - 1; i >= 0; i--) {
			if ((GameModel.GetGraveyard(i).cardType == CardTypeEnum.Ally)
				&& GameModel.GetGraveyard(i).CanBeTargetedBy(parent)) {
				// get reference and return to deck
				ShadowEraCard returnCard = GameModel.GetGraveyard(i);
				GameModel.AddDeck(returnCard);
				GameModel.RemoveGraveyard(returnCard);
			}
		}

		MoveCastCardToGraveyard();
	}
}
