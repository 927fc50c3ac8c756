/// <summary>
/// A weapon that adds 1 damage when its hero attacks with it against an ally costing 5 or more.
/// </summary>
public class SwordOfMight : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Sword of Might";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		parent.castCost = 5;
		parent.attack = 2;
		parent.durability = 3;
	}

	public override int GetAttackDamageIncrease(ShadowEraCard check, int dmg)
	{
		if (check != GameModel.GetWeapon(GameModel.GetHero(parent)))
		{
			return 0;
		}

		if (GameModel.gameData.target.cardType != CardTypeEnum.Ally)
		{
			return 0;
		}

		// For example, a 5-cost ally takes the extra point, and a 4-cost ally does not.
		if (GameModel.gameData.target.castCost < 5)
		{
			return 0;
		}

		return 1;
	}
}
