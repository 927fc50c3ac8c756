public class SteadfastAuraCard : SpecificCard
{
	/// <summary>
	/// GOAT
	/// SteadfastAuraCard
	/// Steadfast Propspyre
	/// PROPHECIES
	/// Common
	/// Neutral
	/// Ability
	/// Support
	/// 2
	/// STEADFAST PROPSPYRE during your turn.
	/// At the beginning of your next turn destroy STEADFAST PROPSPYRE.
	/// Your ALLIES have STEADFAST.
	/// </summary>
	public int turnCounter;

	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Support;
		parent.castCost = 2;
		turnCounter = 0;
	}
    
	public override bool CanCast()
	{
		return CanCastOnlyOneItem();
	}

	public override void OnCast()
	{
		GameModel.AddItem(parent);
	}

	public override void OnTurnStart()
	{
		// Counts turn starts while this card is in play. The first one destroys it with 99 damage.
		// A copied card gets a fresh script whose Init restarts the count at 0.
		turnCounter += 1;

		if (turnCounter == 1) //if one turn has passed
		{
			parent.Damage(99);
		}
	}
    
	/*	Check Events	*/
	public override bool CheckHasSteadfast(ShadowEraCard check)
	{
		// Only allies on this card's own side get Steadfast. Enemy allies and every non-ally card
		// do not.
		if (check.ownerSide != parent.ownerSide) { return false; }
		if (check.cardType != CardTypeEnum.Ally) { return false; }
		{ return true; }
	}
    
}
