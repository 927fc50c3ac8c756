/*
 * A 1/1 ally that gains +1 attack and +1 health for each other living ally on its side with card
 * number 124 from the Crystals set, which is the number the tests build this card with; health
 * reuses the attack bonus.
 */
using UnityEngine;

public class SparkChain : SpecificCard
{
	public SparkChain()
	{
	}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 1;
		parent.maxHealth = 1;
		parent.attack = 1;
		parent.attackType = AttackTypeEnum.Claw;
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
		
		// A dead copy gives itself no bonus. Example: four live copies each get +3 and show 4/4.
		if (parent.curHealth <= 0 || GameModel.GraveyardContains(parent))
		{
			return 0;
		}
		
		int buff = 0;
		
		for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++)
		{
			ShadowEraCard ally = GameModel.GetAlly(parent.ownerSide, i);
			if (ally.IsCardNumber(124, CardSet.Crystals) &&
				ally.curHealth > 0 &&
				ally != parent)
			{
				buff++;
			}
		}
		
		return buff;
	}
	
	public override int GetHealthValueChange(ShadowEraCard card)
	{
		return GetAttackValueChange(card);
	}
}
