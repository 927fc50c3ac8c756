using System.Collections.Generic;

public class StealthAmbushArmor : SpecificCard
{
	/// <summary>
	/// GOAT
	/// StealthAmbushArmor
	/// Bosun Bobber
	/// PROPHECIES
	/// Rare
	/// Thief
	/// Item
	/// Armor
	/// 4
	/// SHADOW ENERGY 2: Target friendly ALLY is considered to have STEALTH and AMBUSH until your next turn.
	/// </summary>
	 private ShadowEraCard usedOn;
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = (UsableBy.Thief);
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 4;
		parent.defense = 1;
		parent.durability = 4;
		parent.usesShadowEnergy = true;
	}

	 /*	Ability Events	*/
	public override bool CanUseAbility()
	{
		return GetAbilityTargets().Count > 0;
	}

	public override int AbilityCost()
	{
		return 2;
	}

	public override int NumberOfAbilityTargets()
	{
		return 1;
	}

	public override List<ShadowEraCard> GetAbilityTargets()
	{
		return GetTargets_FriendlyAllies();
	}

	public override void StartTargeting()
	{
		MoveToCastPosition();
		MoveCameraToPlayer();
	}

	/// <summary>
	/// Only one ally holds the effect at a time, and a new use replaces the earlier target.
	/// </summary>
	public override void OnUseAbility() { usedOn = targets[0]; }

	public override bool CheckHasStealth(ShadowEraCard check)
	{
		// Until the ability is used, usedOn is null and no card matches.
		if (usedOn != check) { return false; }
		{ return true; }
	}

	public override bool CheckHasAmbush(ShadowEraCard check)
	{
		if (usedOn != check) { return false; }
		{ return true; }
	}

	/// <summary>
	/// Clearing at each turn start is what ends the stealth and ambush.
	/// </summary>
	public override void OnTurnStart() { usedOn = null; }
}
