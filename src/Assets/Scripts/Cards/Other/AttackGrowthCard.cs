/*
 * Gives a Shadow ally extra attack equal to its missing health: damage to it triggers an attack
 * recompute, which reads the bonus from GetAttackValueChange.
 */
using UnityEngine;

public class AttackGrowthCard : SpecificCard
{
	public AttackGrowthCard()
		: base()
	{	
	}

	public override void Init()
	{
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Ravager;
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 4;
	}
	
	public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di)
	{
		if (damagedCard != parent)
		{
			return;
		}
		
		parent.UpdateAttack();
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
		
		if (parent.curHealthNotCapped > parent.maxHealth)
		{
			return 0;
		}
		
		// Example: maxHealth 4 and curHealthNotCapped 1 yields +3; health above max yields no
		// bonus.
		return (parent.maxHealth - parent.curHealthNotCapped);
	}
}
