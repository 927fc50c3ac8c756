using System.Collections.Generic;

public class AttackNullifyingArmor : SpecificCard
{
	/// <summary>
	/// GOAT
	/// PROPHECIES
	/// AttackNullifyingArmor
	/// Enthralling Mail
	/// Rare
	/// Warrior
	/// Item
	/// Armor
	/// 5
	/// SHADOW ENERGY 3: Target enemy ALLY has its attack set to 0.
	/// </summary>
	public override void Init()
	{
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = (UsableBy.Warrior);
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 5;
		parent.defense = 2;
		parent.durability = 4;
		parent.usesShadowEnergy = true;
	}
	 
	/*	Ability Events	*/
	public override int AbilityCost()
	{
		return 3;
	}

	public override void StartTargeting()
	{
		MoveToCastPosition();
		MoveCameraToEnemy();
	}

	public override int NumberOfAbilityTargets()
	{
		return 1;
	}

	/*	Ability Conditions	*/
    public override bool CanUseAbility()
    {
        // The ability is usable only while at least one enemy ally exists to target.
        return GetAbilityTargets().Count > 0;
    }

    public override List<ShadowEraCard> GetAbilityTargets()
    {
        return GetTargets_EnemyAllies();
    }

    public override void OnUseAbility()
    {
        // UpdateAttack runs after the change so that attack, which the test reads, reflects the
        // zeroed base.
        targets[0].baseAttack = 0;
        targets[0].UpdateAttack();
    }
}
