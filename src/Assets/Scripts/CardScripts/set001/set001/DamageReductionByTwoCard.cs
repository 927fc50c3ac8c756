/*
 * An ally with Fangs attack that, while its passive abilities are usable, reports a damage
 * reduction of 2 for itself.
 */
using UnityEngine;

public class DamageReductionByTwoCard : SpecificCard {
	
	public DamageReductionByTwoCard ()
	{
		
	}
	
	public override void Init()
	{
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 5;
        parent.attack = 2;
        parent.maxHealth = 5;
        parent.attackType = AttackTypeEnum.Fangs;
	}
	
	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		if (!GameModel.CheckCanUsePassiveAbilities(parent))
		{
			return 0;
		}
		// Only the card itself is shielded. Source, damage type and whether the damage is combat
		// damage are all ignored, and any other checked card gets 0.
		if (check == parent)
		{
			return 2;
		}
		
		return 0;
	}
}
