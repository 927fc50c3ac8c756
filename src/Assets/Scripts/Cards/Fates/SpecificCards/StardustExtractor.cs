/*
 * Elemental ally with steadfast while passives are usable, plus a free, untargeted ability. The
 * ability draws a card for its owner and costs the card 1 health and 1 base attack, so a 3/5
 * becomes 2/4 after one use.
 */
using UnityEngine;

public class StardustExtractor : SpecificCard
{	
	public StardustExtractor() {}

	public override void Init ()
	{
		parent.cardName = "Stardust Extractor";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		
		parent.cardType = CardTypeEnum.Ally;
		
		parent.castCost = 4;
		
		parent.attack = 3;
		parent.maxHealth = 5;
	}
	
	public override int NumberOfAbilityTargets ()
	{
		return 0;
	}
	
	public override int AbilityCost ()
	{
		return 0;
	}
	
	public override void OnUseAbility ()
	{
		GameModel.Draw (parent.ownerSide);
		
		parent.GainHealth (-1, parent);
		parent.GainBaseAttack (-1);
	}
	
	public override bool CheckHasSteadfast (ShadowEraCard check)
	{
		if(check != parent)
			return false;

		if(GameModel.CheckCanUsePassiveAbilities (parent) == false)
			return false;
		
		return true;
	}
}
