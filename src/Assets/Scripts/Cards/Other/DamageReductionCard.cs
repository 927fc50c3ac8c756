/*
 * Cancels small combat hits in full: damage of 2 or less returns itself as the reduction, so 2
 * becomes 0. A hit of 3, or any non-combat damage, gets no reduction.
 */
using UnityEngine;

public class DamageReductionCard : SpecificCard
{
	public DamageReductionCard()
		: base()
	{	
	}

	public override void Init()
	{
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
        parent.attackType = AttackTypeEnum.Claw;
		parent.castCost = 2;
		
		parent.attack = 2;
		parent.maxHealth = 2;
	}
	
	public override int GetDealtDamageReduction(int damage, bool isCombatDamage)
	{
		if (!GameModel.CheckCanUsePassiveAbilities(parent))
		{
			return 0;
		}
		
		if (damage > 2)
		{
			return 0;
		}
		
		if (!isCombatDamage)
		{
			return 0;
		}
		
		return damage;
	}
}
