/*
 * Sets up a Shadow Valnotec ally that can attack past stealth and protector effects as long as its
 * passive abilities are not suppressed; both checks ask GameModel.CheckCanUsePassiveAbilities on
 * every call.
 */
using UnityEngine;

public class StealthIgnoringCard : SpecificCard
{
	public StealthIgnoringCard()
		: base()
	{	
	}

	public override void Init()
	{
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
        parent.attackType = AttackTypeEnum.Claw;
		parent.cardSubType = CardSubTypeEnum.Valnotec;
		parent.castCost = 3;
		
		parent.attack = 3;
		parent.maxHealth = 4;
	}

	public override bool IgnoresStealth()
	{
		if (!GameModel.CheckCanUsePassiveAbilities(parent))
		{
			return false;
		}
		return true;
	}
	
	public override bool IgnoresProtector()
	{
		if (!GameModel.CheckCanUsePassiveAbilities(parent))
		{
			return false;
		}
		return true;
	}
}
