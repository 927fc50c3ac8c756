/*
 * Sets up a Shadow ally that ignores shadow abilities while its passives work.
 * IsImmuneToShadowAbilities reports immunity, and GetDamageReduction cancels all damage to it
 * whenever gameData records that shadow energy was used.
 */
using UnityEngine;

public class ShadowImmunityCard : SpecificCard
{
	public ShadowImmunityCard()
		: base()
	{	
	}

	public override void Init()
	{
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 4;
		
		parent.attack = 2;
		parent.maxHealth = 6;
	}
	
	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		if (!GameModel.CheckCanUsePassiveAbilities(parent))
		{
			return 0;
		}
		
		if (check != parent)
		{
			return 0;
		}
		
		if (GameModel.gameData.usedShadowEnergy)
		{
			return damage;
		}
		
		return 0;
	}
	
	public override bool IsImmuneToShadowAbilities()
	{
		if (GameModel.CheckCanUsePassiveAbilities(parent))
		{
			return true;
		}
		
		// With its passives blocked, it falls back to the base behaviour.
		return base.IsImmuneToShadowAbilities();
	}
}
