/// <summary>
/// A weapon whose attack rises by 1 while its owner holds fewer than three cards. The value is
/// recomputed on cast and on every change to the owner's hand.
/// </summary>
public class GriffoncrestDagger : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Griffoncrest Dagger";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		parent.castCost = 4;
		parent.attack = 1;
		parent.durability = 4;
	}

	public override bool CanCast()
	{
		return true;

	}

	public override void OnCast()
	{
		GameModel.AddItem(parent);
		parent.UpdateAttack();

	}

	public override void OnHandChanged(int side)
	{
		if (side == parent.ownerSide)
		{
			parent.UpdateAttack();
		}
	}

	public override int GetAttackValueChange(ShadowEraCard card)
	{
		if (card != parent)
		{
			return 0;
		}

		// For example, two cards in hand give +1, and three or more give 0.
		int increase = GameModel.HandCount(parent.ownerSide) < 3 ? 1 : 0;
		return increase;
	}
}
