/// <summary>
/// A fire ally that has steadfast for itself while its passives work. It also reports a reduction
/// of -1 for fire damage to enemy allies, the opposite sign from the reductions other cards return.
/// </summary>
public class Infernus : SpecificCard
{
	public Infernus()
	{
	}
	public override void Init()
	{
		parent.cardName = "Infernus";
		parent.rarity = RarityEnum.Epic;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		
		parent.castCost = 6;
		parent.attack = 6;
		parent.maxHealth = 6;
		parent.attackType = AttackTypeEnum.Fire;
	}
	
	public override bool CanCast()
	{
		return CanCastOnlyOneAlly();
	}
	
	public override bool CheckHasSteadfast(ShadowEraCard check)
	{
		if(!(GameModel.CheckCanUsePassiveAbilities(parent)))
		{
			return false;
		}
		if(check != parent)
		{
			return false;
		}
		return true;
	}
	
	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		if(!(GameModel.CheckCanUsePassiveAbilities(parent)))
		{
			return 0;
		}
		if(damageType != AttackTypeEnum.Fire)
		{
			return 0;
		}
		// Heroes and the owner's own allies are excluded, so only enemy allies get the -1.
		if(check.ownerSide != parent.ownerSide && check.cardType == CardTypeEnum.Ally)
		{
			return -1;
		}
		return 0;
	}
}
