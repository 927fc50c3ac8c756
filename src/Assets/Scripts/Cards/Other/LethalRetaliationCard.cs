/*
 * Sets up a Shadow ally that destroys the ally that killed it. OnDamage records any hit with a
 * source that meets or exceeds its current health. OnDestroyed then deals 99 damage to that source
 * if it is an ally. The two hooks share lastLethalDamage, so the record must be made before
 * destruction.
 */
using UnityEngine;

public class LethalRetaliationCard : SpecificCard
{
    DamageInfo lastLethalDamage = null;

	public LethalRetaliationCard()
		: base()
	{	
	}

	public override void Init()
	{
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
        parent.attackType = AttackTypeEnum.Claw;
		parent.castCost = 4;
		
		parent.attack = 3;
		parent.maxHealth = 3;
	}

	public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di)
	{
		if (damagedCard != parent)
		{
			return;
		}
		
		if (!GameModel.CheckCanUsePassiveAbilities(parent))
		{
			return;
		}

		if (di.damage < parent.curHealth)
		{
			return;
		}

		if (di.source == null)
		{
			return;
		}

        lastLethalDamage = di;
    }
	
	public override void OnDestroyed(ShadowEraCard card)
	{
		if (card != parent)
		{
			return;
		}
		
		if (!GameModel.CheckCanUsePassiveAbilities(parent))
		{
			return;
		}
		
		// Damage the card who did the lethal damage.
        if (lastLethalDamage != null && lastLethalDamage.source.cardType == CardTypeEnum.Ally)
        {
            lastLethalDamage.source.Damage(99, 0, parent);
        }
	}
}
