/// <summary>
/// A Magic weapon whose attack is 1 higher while its owner has at least one Templar ally, provided
/// passive abilities are currently allowed for it.
/// </summary>
public class RodOfSmiting : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Rod of Smiting";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Spirit | UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		parent.castCost = 5;
		parent.attack = 2;
		parent.durability = 3;
		parent.attackType = AttackTypeEnum.Magic;
	}

	public override int GetAttackValueChange(ShadowEraCard card)
	{
		if (!GameModel.CheckCanUsePassiveAbilities(parent))
		{
			return 0;
		}

		if (card != parent)
		{
			return 0;
		}

		//add attack if side has a templar
		bool hasTemplar = false;
		// Every ally is scanned without stopping early, and several Templars still give only +1.
		for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++)
		{
			ShadowEraCard checkCard = GameModel.GetAlly(parent.ownerSide, i);
			if (checkCard.cardSubType == CardSubTypeEnum.Templar)
			{
				hasTemplar = true;
			}
		}

		if (hasTemplar)
		{
			return 1;
		}

		return 0;
	}
}
