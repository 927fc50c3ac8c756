/// <summary>
/// Warrior artifact item that makes its owner's Armor and Weapon cards cost 1 less to summon, by
/// returning -1 as their cost increase.
/// </summary>
public class SummonDiscountArtifactCard : SpecificCard
{
	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy    = UsableBy.Warrior;
		parent.cardType    = CardTypeEnum.Item;	
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost    = 2;
	}

	public override bool CanCast()
	{
		return CanCastOnlyOneItem();
	}

	public override void OnCast()
	{
		GameModel.AddItem(parent);
	}

	public override int GetSummoningCostIncrease(ShadowEraCard card)
	{
		// Enemy cards, and own cards of any other subtype, get 0.
		if (card.ownerSide != parent.ownerSide) {return 0;}
		if (card.cardSubType != CardSubTypeEnum.Armor
			&& card.cardSubType != CardSubTypeEnum.Weapon) {return 0;}
		return -1;
	}
}
