public class AttackBlockingArmor : SpecificCard
{
	/// <summary>
	/// GOAT
	/// AttackBlockingArmor
	/// Asphalt Umbral
	/// PROPHECIES
	/// Uncommon
	/// Mage, Archer, Thief
	/// Item
	/// Armor
	/// 3
	/// Opponents card's abilities cannot prevent attacks on this deck.
	/// </summary>
	public override void Init()
	{
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = (UsableBy)(UsableBy.Mage | UsableBy.Archer | UsableBy.Thief);
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 3;
		parent.defense = 1;
		parent.durability = 3;
	}

	/// <summary>
	/// The result depends only on whether the checked card belongs to the other side from this
	/// armor.
	/// </summary>
	public override bool CheckCanSupportAbilitiesPreventAttack(ShadowEraCard check)
	{
		if (check.ownerSide != parent.ownerSide) {   return true;  }
		return false;
	}
}
