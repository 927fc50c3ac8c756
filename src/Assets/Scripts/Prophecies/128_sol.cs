public class TopCardViewerCard : SpecificCard
{
	/// <summary>
	/// GOAT
	/// TopCardViewerCard
	/// Infinite Bathympet
	/// PROPHECIES
	/// Common
	/// Neutral
	/// Ability
	/// Support
	/// 1
	/// You may discard the top card of your opponent's DECK and it goes to their GRAVEYARD.
	/// </summary>
	private int turnCounter;

	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Support;
		parent.castCost = 1;
		parent.usesShadowEnergy = true;
	}
    
	public override bool CanCast()
	{
		return CanCastOnlyOneItem();
	}

	public override void OnCast()
	{
		turnCounter = 0;
		GameModel.AddItem(parent);
	}

	public override void OnTurnStart()
	{
		turnCounter += 1;

		// turnCounter counts turn starts since the cast, and on the third one the card destroys
		// itself with 99 damage.
		if (turnCounter == 3) //if one turn has passed
		{
			parent.Damage(99);
		}
	}

    /*	Check Events	*/
    public override bool CanViewTopCard()
    {
        // Own top card viewing is allowed only for a side 1 owner, and enemy top card viewing only
        // for a side 0 owner.
        if (parent.ownerSide == 0) { return false; }
        { return true; }
    }
    public override bool CanViewEnemyTopCard()
    {
        if (parent.ownerSide == 1) { return false; }
        { return true; }
    }

    public override int AbilityCost()
    {
        return 2;
    }

    /*	Can Events	*/
    public override bool CanUseAbility()
    {
        // 1 - ownerSide is the opposing side; with no cards there, there is nothing to discard.
        if (GameModel.DeckCount(1 - parent.ownerSide) == 0) { return false; }
        { return true; }
    }

    public override void OnUseAbility()
    {
        // The top of the deck is the last index, so with 3 cards index 2 is taken.
        ShadowEraCard topCard = GameModel.GetDeck(1 - parent.ownerSide, GameModel.DeckCount(1 - parent.ownerSide) - 1);
        GameModel.RemoveDeck(topCard);
        GameModel.AddGraveyard(topCard);
        GameModel.OnDiscardFromDeck(1 - parent.ownerSide);
    }
}
