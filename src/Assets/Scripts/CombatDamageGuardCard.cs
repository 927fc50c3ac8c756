/// <summary>
/// Shadow ally whose passive ability cancels all combat damage dealt to itself by returning the
/// full damage as reduction. Damage from outside combat, and any damage while passives are off,
/// gets no reduction.
/// </summary>
public class CombatDamageGuardCard : SpecificCard
{

	public override void Init()
	{
		parent.rarity = RarityEnum.Rare;
		parent.usableBy  = UsableBy.Shadow;
		parent.cardType  = CardTypeEnum.Ally;
		parent.attackType	= AttackTypeEnum.Claw;
		parent.cardSubType = CardSubTypeEnum.Valnotec;
		parent.castCost  = 4;
		parent.attack    = 2;
		parent.maxHealth = 2;
	}

	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		if (GameModel.CheckCanUsePassiveAbilities(parent) == false) {return 0;}
		if (check != parent) {return 0;}
		if (isCombatDamage == false) {return 0;}
		// Reduction equals the incoming amount, so a 3-damage combat hit is reduced by 3 and deals
		// 0.
		return damage;
	}

}
