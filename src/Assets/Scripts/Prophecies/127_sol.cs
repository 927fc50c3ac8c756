public class SummoningCostIncreaseCard : SpecificCard
{
	/// <summary>
	/// GOAT
	/// SummoningCostIncreaseCard
	/// Hull of the Siphon
	/// PROPHECIES
	/// Common
	/// Neutral
	/// Item
	/// Artifact
	/// 4
	/// (ITEM, ALLY): +1 CAST COST.
	/// All cards that cost 5 shadow energy or more to cast require +1 RESOURCE to cast.
	/// </summary>
	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 4;
	}
    
	/*	Cast Conditions	*/
    public override bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

	/*	After Events	*/
	public override void OnCast()
	{
        GameModel.AddItem(parent);
    }

	/*  Get Events  */
    public override int GetSummoningCostIncrease(ShadowEraCard card)
    {
		if (card.cardType != CardTypeEnum.Ally && card.cardType != CardTypeEnum.Item) { return 0; } //only applies to allies and items
        // Allies and items costing 5 or more get +1, so a 5-cost ally summons for 6 and a 4-cost
        // one stays at 4.
        if (card.castCost < 5) { return 0; }
        return 1;
    }
}
