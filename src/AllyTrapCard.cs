/*****************
 * Retribution Trap
 * 
 * May be flipped during combat at a cost of 2 , when any enemy ally enters combat
 * that enemy ally can not attack for 3 turns.
 *****************/
public class AllyTrapCard : SpecificCard
{
	private int turnCountdown;

	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Trap;
		parent.castCost = 2;
		parent.isPlayedFaceDown = true;
	}

	public override void OnCast()
	{
		GameModel.AddItem(parent);
	}

	/// <summary>
	/// Runs for every summoned card. It acts only on a card that is newly summoned, owned by the
	/// other side, an ally with health above 0 and no attachments, during the other side's turn,
	/// while the shared trapTriggered flag is clear.
	/// </summary>
	public override void OnSummoned(ShadowEraCard card)
	{
		// ignore if the card was recalled, or is in the player's hand
		if (card.summonedAlready) {
			return;
		}

		// return if this card is for this player's side
		if (GameModel.CurSide() == parent.ownerSide) {
			// Only the opponent's turn counts, so allies summoned on the owner's turn are never
			// checked.
			return;
		}

		// return if the trap was already triggered
		if (GameModel.gameData.trapTriggered) {
			// trapTriggered lives in shared gameData, so any trap having fired blocks this one
			// too.
			return;
		}

		// check our targeting against this card
		if ( (parent.attachedTo == null)
			&& (card.ownerSide != parent.ownerSide)
			&& (card.cardType == CardTypeEnum.Ally)
			&& (card.curHealth > 0))
		{
			// an ally that already has attached cards is not affected by the trap
			if (card.attachedCards.Count > 0) {
				return;
			}

			// card is disabled
			card.Disable(3);
			// The ally is disabled before the trap is destroyed with 99 damage and the trigger is
			// reported; se089 expects a countdown of 3.
			card.wasDisabled = true;
			// trap is destroyed
			parent.Damage(99);

			// trigger
			GameModel.TriggerTrap(parent);
		}
	}
}
