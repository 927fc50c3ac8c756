/*
 * Defines a hero whose ability deals 1 damage to a chosen enemy ally and then marks it. Until
 * OnTurnStart clears usedAbility, GetDamageReduction cancels every later hit on that ally.
 * ignoreFirstDamage lets the ability's own hit through.
 */
using UnityEngine;
using System.Collections.Generic;
//Garth Ravensoul
public class DamageShieldHero : SpecificCard
{
	bool usedAbility;
	/// <summary>
	/// The ally last hit by the ability; OnCardReset drops it when that card is reset.
	/// </summary>
	ShadowEraCard usedOn;
	/// <summary>
	/// Lets exactly one damage check pass after each use; OnUseAbility sets it again right before
	/// dealing its own 1 damage.
	/// </summary>
	bool ignoreFirstDamage = true;
	public DamageShieldHero() { }
	
	public override void Init()
	{
		parent.cardName = "Garth Ravensoul";

		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.Human | UsableBy.Thief;
		parent.cardType = CardTypeEnum.Hero;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.maxHealth = 27;
		parent.usesShadowEnergy = true;
	}

	public override int AbilityCost()
	{
		return 3;
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	public override List<ShadowEraCard> GetAbilityTargets()
	{
		return GetTargets_EnemyAllies();
	}
	public override bool CanUseAbility()
	{
		return GetAbilityTargets().Count > 0;
	}
	public override void OnUseAbility()
	{
		if(targets[0].cardScript.IsImmuneToShadowAbilities()) {
			return;
		}

		usedAbility = true;
		ignoreFirstDamage = true;
		usedOn = targets[0];
		usedOn.Damage(1, 0, parent, false, false);
	}
	public override int GetDamageReduction(ShadowEraCard check, 
	                                       int damage, 
	                                       ShadowEraCard attacker, 
	                                       bool isCombatDamage, 
	                                       AttackTypeEnum damageType)
	{
		if(!usedAbility) return 0;
		if(check != usedOn) return 0;
		// The first check after use is expected to be the 1 damage dealt at the end of
		// OnUseAbility; it passes unchanged and turns the flag off.
		if(ignoreFirstDamage) {
			ignoreFirstDamage = false;
			return 0;
		}
		// Later hits return their own amount negated, for example -4 for a 4-damage hit.
		return -damage;
	}
	public override void OnTurnStart()
	{
		usedAbility = false;
	}
	public override void OnCardReset(ShadowEraCard card)
	{
		if(card == usedOn) {
			usedOn = null;
		}
	}
}
