/// <summary>
/// A fire ally that ignores fire damage to itself and sets on fire each enemy ally that takes
/// nonzero fire damage, while its passives are usable.
/// </summary>
public class FlamebornDefiler : SpecificCard
{
	public FlamebornDefiler()
	{
	}
	public override void Init()
	{
		parent.cardName = "Flameborn Defiler";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		
		parent.castCost = 5;
		parent.attack = 4;
		parent.maxHealth = 5;
		parent.attackType = AttackTypeEnum.Fire;
	}
	
	/// <summary>
	/// The damage source is not checked, so fire damage from any card triggers the burn.
	/// </summary>
	public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di)
	{
		if(!(GameModel.CheckCanUsePassiveAbilities(parent)))
		{
			return;
		}
		if(di.damage == 0)
		{
			return;
		}
		if(di.damageType != AttackTypeEnum.Fire)
		{
			return;
		}
		if(damagedCard.cardType != CardTypeEnum.Ally)
		{
			return;
		}
		if(damagedCard.ownerSide == parent.ownerSide)
		{
			return;
		}
		damagedCard.SetOnFire(parent);
	}
	
	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		if(!(GameModel.CheckCanUsePassiveAbilities(parent)))
		{
			return 0;
		}
		if(check != parent)
		{
			return 0;
		}
		if(damageType != AttackTypeEnum.Fire)
		{
			return 0;
		}
		// Reports the whole amount as the reduction; for example, 3 fire damage yields 3.
		return damage;
	}
}
