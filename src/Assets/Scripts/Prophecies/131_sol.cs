/// <summary>
/// Mage armor whose effects depend on the owning hero's shadow energy. While that energy is at
/// least 2, it returns -1 extra durability loss for itself and reduces Ice damage to that hero by
/// 1. Any enemy-side attacker entering combat against the hero is set on fire, whatever the energy.
/// </summary>
public class FireWardArmor : SpecificCard
{
	/// <summary>
	/// GOAT
	/// FireWardArmor
	/// Durabium Nix
	/// PROPHECIES
	/// Uncommon
	/// MAGE
	/// Item
	/// Armor
	/// 3
	/// Deck NEVER loses durability
	/// All damage taken is reduced by 1
	/// </summary>
	public override void Init()
	{
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 3;
		parent.defense = 0;
		parent.durability = 1;
	}

	/*	Get Events	*/
    public override int GetExtraDurabilityLoss(ShadowEraCard card)
    {
        if(card != parent){ return 0; }
        if (GameModel.GetHero(card).shadowEnergy < 2) { return 0; }
        return -1;
    }

    public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
    {
        if(check != GameModel.GetHero(parent)) { return 0; }
        if (GameModel.GetHero(parent).shadowEnergy < 2) { return 0; }
        // Only Ice damage is reduced, so an Ice hit of 3 becomes 2 while any other type of 3 stays
        // 3.
        if (damageType != AttackTypeEnum.Ice) { return 0; }
        return 1;
    }

    public override void OnEnterCombat(ShadowEraCard attacker, ShadowEraCard target)
    {
        if(target == GameModel.GetHero(parent) && attacker.ownerSide != parent.ownerSide)
        {
            attacker.SetOnFire(GameModel.GetHero(parent));
        }
    }
}
