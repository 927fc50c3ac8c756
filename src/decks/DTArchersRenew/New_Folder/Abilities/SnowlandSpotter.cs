/// <summary>
/// Ally with 0 attack whose only effect lets its hero attack twice, as long as its passive
/// abilities can be used.
/// </summary>
public class SnowlandSpotter : SpecificCard 
{

	public override void Init()
	{
		parent.cardName = "Snowland Spotter";

		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Ally;

		parent.castCost = 4;
		parent.attack = 0;
		parent.maxHealth = 6;
	}
	
	public override bool AllowHeroToAttackTwice()
	{
		 if(!CheckCanUsePassiveAbilities(parent))
		 return false;
		 
		 return true;
	}
}
