/// <summary>
/// A one-cost weapon that heals its owner's hero by 1 when that hero deals lethal combat damage to
/// an ally.
/// </summary>
public class FryingPan : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Frying Pan";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		parent.castCost = 1;
		parent.attack = 1;
		parent.durability = 1;
	}

	public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di)
	{
		if (di.source != GameModel.GetHero(parent.ownerSide))
		{
			return;
		}

		// Damage at least equal to current health counts as lethal. For example, 3 damage to an
		// ally with 3 health passes this check, and 2 damage does not.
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

		GameModel.GetHero(parent.ownerSide).Heal(1, GameModel.GetHero(parent));
	}
}
