/// <summary>
/// Warrior weapon card: Init sets its stats; OnDamage gives the owner's hero one shadow energy when
/// that hero deals lethal combat damage to an enemy ally; both damage hooks add 1 when the hero's
/// equipped weapon fights an ally while the owner has a Shadow-usable ally.
/// </summary>
public class PithingSpear : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Pithing Spear";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		parent.castCost = 3;
		parent.attack = 1;
		parent.durability = 3;
	}

	public override bool CanCast()
	{
		return true;
	}

	public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di)
	{
		if (di.source != GameModel.GetHero(parent.ownerSide))
		{
			return;
		}

		// Damage at or above current health counts as lethal; for example, 3 damage passes on a
		// 3-health ally, but 2 does not.
		if (di.damage < damagedCard.curHealth)
		{
			return;
		}

		if (!GameModel.gameData.inCombat)
		{
			return;
		}

		if (damagedCard.cardType != CardTypeEnum.Ally)
		{
			return;
		}

		if (damagedCard.ownerSide == parent.ownerSide)
		{
			return;
		}

		GameModel.GetHero(parent).SetShadowEnergy(GameModel.GetHero(parent).shadowEnergy + 1);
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

		bool hasPowerOf1 = false;

		// One Shadow-usable ally is enough, and with no allies the bonus stays 0.
		for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++)
		{
			if (GameModel.GetAlly(parent.ownerSide, i).usableBy == UsableBy.Shadow)
			{
				hasPowerOf1 = true;
				break;
			}
		}

		if (!hasPowerOf1)
		{
			return 0;
		}

		return 1;
	}

	public override int GetDefendDamageIncrease(ShadowEraCard check, int dmg)
	{
		if (check != GameModel.GetWeapon(GameModel.GetHero(parent)))
		{
			return 0;
		}

		// Checks the attacker rather than the target, because here the weapon is defending.
		if (GameModel.gameData.attacker.cardType != CardTypeEnum.Ally)
		{
			return 0;
		}

		bool hasPowerOf1 = false;

		for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++)
		{
			if (GameModel.GetAlly(parent.ownerSide, i).usableBy == UsableBy.Shadow)
			{
				hasPowerOf1 = true;
				break;
			}
		}

		if (!hasPowerOf1)
		{
			return 0;
		}

		return 1;
	}
}
