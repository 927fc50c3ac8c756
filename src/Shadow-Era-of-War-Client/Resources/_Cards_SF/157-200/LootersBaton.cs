/// <summary>
/// A five-cost weapon that draws a card for its owner whenever the owner's hero deals lethal damage
/// to an ally during combat.
/// </summary>
public class LootersBaton : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Looter's Baton";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		parent.castCost = 5;
		parent.attack = 1;
		parent.durability = 4;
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

		// Lethal means damage at least equal to the target's current health. For example, 2 damage
		// to an ally with 2 health draws a card.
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

		GameModel.Draw(parent.ownerSide);
	}
}
