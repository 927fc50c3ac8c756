/// <summary>
/// A Yari ally that, while its passives work, gives steadfast to every Yari on its owner's side,
/// itself included; enemy Yari and allies of other subtypes get nothing.
/// </summary>
public class YariShieldbearer : SpecificCard
{
	public YariShieldbearer()
	{
	}
	public override void Init()
	{
		parent.cardName = "Yari Shieldbearer";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Yari;
		
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 5;
	}
	
	public override bool CheckHasSteadfast(ShadowEraCard check)
	{
		if(!(GameModel.CheckCanUsePassiveAbilities(parent)))
		{
			return false;
		}
		if(check.ownerSide != parent.ownerSide)
		{
			return false;
		}
		if(check.cardSubType != CardSubTypeEnum.Yari)
		{
			return false;
		}
		return true;
	}
}
