/// <summary>
/// A weapon that adds 1 damage on its last point of durability when its hero fights an ally,
/// whether attacking or defending.
/// </summary>
public class WoodenSpear : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Wooden Spear";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		parent.castCost = 3;
		parent.attack = 1;
		parent.durability = 3;
	}

	public override int GetAttackDamageIncrease(ShadowEraCard check, int dmg)
	{
		// The bonus needs exactly 1 durability; at 3 or 2 nothing is added.
		if (parent.durability != 1)
		{
			return 0;
		}

		if (check != GameModel.GetWeapon(GameModel.GetHero(parent)))
		{
			return 0;
		}

		if (GameModel.gameData.target.cardType != CardTypeEnum.Ally)
		{
			return 0;
		}

		return 1;
	}

	public override int GetDefendDamageIncrease(ShadowEraCard check, int dmg)
	{
		if (parent.durability != 1)
		{
			return 0;
		}

		if (check != GameModel.GetWeapon(GameModel.GetHero(parent)))
		{
			return 0;
		}

		// When defending, the attacker must be an ally, whereas the attacking case checks the
		// target.
		if (GameModel.gameData.attacker.cardType != CardTypeEnum.Ally)
		{
			return 0;
		}

		return 1;
	}
}
