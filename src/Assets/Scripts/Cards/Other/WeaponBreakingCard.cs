/*
 * Sets up a Shadow ally that wears down the weapon of whoever it fights. On positive combat damage
 * against a side holding a weapon, it lowers the weapon's durability if it survives. If the hit is
 * lethal, it sets killedByHeroCombatDamage instead. OnDestroyed then reads that flag and deals 99
 * damage to the weapon. It finds the weapon by re-reading gameData.attacker and target, so those
 * must still name the same fight.
 */
using UnityEngine;

public class WeaponBreakingCard : SpecificCard
{
	bool killedByHeroCombatDamage = false;

	public WeaponBreakingCard()
		: base()
	{	
	}

	public override void Init()
	{
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
        parent.attackType = AttackTypeEnum.Claw;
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
		
		if (!GameModel.CheckCanUsePassiveAbilities(parent))
		{
			return;
		}

		if (di.damage <= 0)
		{
			return;
		}

		if (!di.isCombatDamage)
		{
			return;
		}

		// The weapon is looked up on the opposite combatant: the target's weapon when this card
		// attacks, the attacker's weapon when it is attacked.
		if (GameModel.gameData.attacker == parent && GameModel.GetWeapon(GameModel.gameData.target) != null)
		{
			// A lethal hit skips the durability loss; the weapon is destroyed later in OnDestroyed
			// instead.
			if (di.damage >= parent.curHealth)
			{
				killedByHeroCombatDamage = true;
			}
			else
			{
				GameModel.GetWeapon(GameModel.gameData.target).DecreaseDurability();
			}
		}
		else if (GameModel.gameData.target == parent && GameModel.GetWeapon(GameModel.gameData.attacker) != null)
		{
			if (di.damage >= parent.curHealth)
			{
				killedByHeroCombatDamage = true;
			}
			else
			{
				GameModel.GetWeapon(GameModel.gameData.attacker).DecreaseDurability();
			}
		}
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
		
		if (killedByHeroCombatDamage)
		{
			// Destroy the weapon.
			if (GameModel.gameData.attacker == parent && GameModel.GetWeapon(GameModel.gameData.target) != null)
			{
				GameModel.GetWeapon(GameModel.gameData.target).Damage(99, 0.5f);
			}
			else if (GameModel.gameData.target == parent && GameModel.GetWeapon(GameModel.gameData.attacker) != null)
			{
				GameModel.GetWeapon(GameModel.gameData.attacker).Damage(99, 0.5f);
			}
		}
	}
}
