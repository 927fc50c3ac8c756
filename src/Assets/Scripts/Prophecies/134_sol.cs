public class HealthBoostArmor : SpecificCard
{
	/// <summary>
	/// GOAT
	/// HealthBoostArmor
	/// Befuddled Bubble Boots
	/// PROPHECIES
	/// Rare
	/// Wizard, Priest, Summoner
	/// Item
	/// Armor
	/// 4
	/// Your ALLIES have +2 LIFE.
	/// </summary>
	public override void Init()
    {
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = (UsableBy)(UsableBy.Wizard | UsableBy.Priest | UsableBy.Summoner);
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 4;
		parent.defense = 1;
		parent.durability = 3;
	}

	public override int GetHealthValueChange(ShadowEraCard card)
	{
		// Only allies on the armor's own side get +2 health; enemy allies, heroes and items get 0.
		if (card.ownerSide != parent.ownerSide) { return 0; }
		if (card.cardType != CardTypeEnum.Ally) { return 0; }
        return 2; //increase by +2
	}

}
