/*
 * Implements a 3/5 ice ally whose passive abilities apply only while
 * GameModel.CheckCanUsePassiveAbilities allows them. Its ice damage is fully cancelled and it
 * cannot be frozen. Each nonzero fire hit lowers its base attack by 1. When it deals combat damage
 * to another ally, it freezes that ally for 1.0. The tests cover freezing a target, ignoring
 * freeze and ice damage, and the fire penalty.
 */
using UnityEngine;
using SharpUnit;

public class IceGuardianAlly : SpecificCard
{
	public IceGuardianAlly()
	{
	}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 5;
		
		parent.attack = 3;
		parent.maxHealth = 5;
		
		parent.attackType = AttackTypeEnum.Ice;
	}
	
	public override void OnDamage (ShadowEraCard damagedCard, DamageInfo di)
	{
		if(!GameModel.CheckCanUsePassiveAbilities(parent))
			return;
		
		// A hit of 0 damage triggers neither the fire penalty nor the freeze.
		if(di.damage == 0)
			return;
		
		if(damagedCard == parent)
		{
			// handle fire damage reduction
			if(di.damageType == AttackTypeEnum.Fire)
			{
				// Base attack never goes below 0: a base of 1 drops to 0, and a base of 0 stays at
				// 0. UpdateAttack then recomputes the current attack from it.
				if(parent.baseAttack > 0)
					parent.baseAttack--;
				parent.UpdateAttack();
			}
		}
		else
		{
			if(damagedCard.cardType != CardTypeEnum.Ally)
				return;
			
			// Only damage this card itself dealt, as a combat hit to an ally, freezes the damaged
			// card.
			if(di.source != parent)
				return;
			
			// handle ice definition here since we need combat and all
			if(!di.isCombatDamage)
				return;
			
			damagedCard.Freeze(1.0f);
		}
	}
	
	public override int GetDamageReduction (ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		if(!GameModel.CheckCanUsePassiveAbilities(parent))
			return 0;
		
		if(check != parent)
			return 0;
		
		if(damageType != AttackTypeEnum.Ice)
			return 0;
		
		// Returning the whole damage cancels it, so an ice hit of 3 is reduced by 3 to 0.
		return damage;
	}
	
	/// <summary>
	/// The result is inverted: freezing is allowed only while the passive abilities are switched
	/// off.
	/// </summary>
	public override bool CanBeFrozen ()
	{
		if(!GameModel.CheckCanUsePassiveAbilities(parent))
			return true;
		else
			return false;
	}
}


public class IceGuardianAlly_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public IceGuardianAlly_Test ()
	{
	}
	
	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(50, CardSet.Prophecies);
	}
	
	public override void TearDown ()
	{
	}

	[Test]
	public void TestTargetAreFrozen()
	{
		GameModel.AddAlly(testCard);
		
		ShadowEraCard target = new ShadowEraCard(21, 1);
		GameModel.AddAlly(target);
		
		GameModel.Attack (testCard, target);
		
		// The freeze duration set in OnDamage.
		Assert.AreEqual(1.0f, target.frozenCountdown);
	}
	
	[Test]
	public void TestIgnoreFrozenAndIceDamage()
	{
		GameModel.AddAlly(testCard);
		int before = testCard.curHealth;
		
		ShadowEraCard card = new ShadowEraCard(72, 1);
		ShadowEraCard atk = new ShadowEraCard(21, 1);
		atk.attackType = AttackTypeEnum.Ice;
		
		// target is frozen
		card.SetTarget(testCard);
		card.OnCast();

		// Card 72 tries to freeze the guardian, but CanBeFrozen refuses, so the countdown stays at
		// 0.
		Assert.AreEqual(0.0f, testCard.frozenCountdown);
		
		// gets attack be ice
		GameModel.Attack(atk, testCard);
		Assert.AreEqual(before, testCard.curHealth);
	}

	[Test]
	public void TestReduceDamgeByFire()
	{
		GameModel.AddAlly(testCard);
		int before = testCard.baseAttack;

		ShadowEraCard atk = new ShadowEraCard(21, 1);
		GameModel.AddAlly(atk);
		atk.attackType = AttackTypeEnum.Fire;
		GameModel.Attack(atk, testCard);

		// One fire hit lowers base attack by exactly 1.
		Assert.AreEqual(before-1, testCard.baseAttack);
	}
}
