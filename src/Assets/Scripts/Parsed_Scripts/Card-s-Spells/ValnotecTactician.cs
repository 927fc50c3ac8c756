/*
 * Valnotec ally that raises by 1 the summoning cost of each opposing ability or item. This applies
 * while every ally on its own side is Valnotec and its passive abilities can be used.
 */
using UnityEngine;

public class ValnotecTactician : SpecificCard {

	public ValnotecTactician ()
	{}
	
	public override void Init ()
	{
		parent.cardName = "Valnotec Tactician";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Valnotec;
		parent.castCost = 4;
		parent.attack = 4;
		parent.maxHealth = 4;
		parent.attackType = AttackTypeEnum.Claw;
	}

	/// <summary>
	/// Returns false at the first ally that is not Valnotec. An empty ally list returns true.
	/// </summary>
	bool AllAlliesAreValnotec ()
	{
		for (int i=0; i<GameModel.AlliesCount(parent.ownerSide); i++)
		{
			if (GameModel.GetAlly(parent.ownerSide, i).cardSubType != CardSubTypeEnum.Valnotec)
			{
				return false;
			}
		}

		return true;
	}

	public override int GetSummoningCostIncrease (ShadowEraCard card)
	{
		if (!GameModel.CheckCanUsePassiveAbilities(parent))
			return 0;

		if (card.cardType != CardTypeEnum.Ability && card.cardType != CardTypeEnum.Item)
			return 0;

		if (card.ownerSide == parent.ownerSide)
			return 0;

		if (!AllAlliesAreValnotec())
			return 0;
	
		return 1;
	}
}
