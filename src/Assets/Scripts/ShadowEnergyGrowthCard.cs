/// <summary>
/// Shadow ally that grows by 1 attack and 1 health each time OnUsedShadowEnergy fires, as long as
/// its passives work and its health is above 0.
/// </summary>
public class ShadowEnergyGrowthCard : SpecificCard
{

	public override void Init()
	{
		parent.rarity    = RarityEnum.Rare;
		parent.usableBy  = UsableBy.Shadow;
		parent.cardType  = CardTypeEnum.Ally;
		parent.attackType = AttackTypeEnum.Electric;
		parent.castCost  = 5;
		parent.attack    = 2;
		parent.maxHealth = 4;
	}

	public override void OnUsedShadowEnergy(ShadowEraCard card)
	{
		if (GameModel.CheckCanUsePassiveAbilities(parent) == false) {return;}
		// A card already at 0 health does not grow, so it cannot gain its way back to life.
		if (parent.curHealth <= 0) {return;}
		parent.GainBaseAttack(1);
		parent.GainHealth(1);
	}

}
