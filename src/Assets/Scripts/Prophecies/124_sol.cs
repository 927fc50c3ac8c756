public class DelayedStrikeCard : SpecificCard
{
	/// <summary>
	/// GOAT
	/// DelayedStrikeCard
	/// Conupts Fuselage
	/// PROPHECIES
	/// Common
	/// Neutral
	/// Ability
	/// Support
	/// 2
	/// CONUPTS FUSELAGE during your turn.
	/// At the beginning of your next turn destroy CONUPTS FUSELAGE.
	/// You may discard a card to cast cards as an ABILITY.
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
    
	public override void OnCast()
	{
		GameModel.AddItem(parent);
	}

	/*	Cast Conditions	*/
    public override bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

	/*	After Events	*/
	public override void OnTurnStart()
	{
		// Counts turn starts while this card is in play. The first one destroys it with 99 damage.
		// A copied card gets a fresh script whose Init sets the count back to 0.
		turnCounter += 1;

		if (turnCounter == 1) //if one turn has passed
		{
			parent.Damage(99);
		}
	}

	/*	Check Events	*/
	public override bool CheckCanUseAbilities(ShadowEraCard check)
	{
		if (check.cardType == CardTypeEnum.Hero) { return false; }
		{ return true; }
	}
    
}
