/*
 * Elemental ally, one per play, with steadfast while its passives are usable. Whenever its
 * OnBaseAttackGain or OnHealthGain hook runs with passives usable, every other ally on its side
 * gains 1 base attack or 1 health respectively.
 */
using UnityEngine;

public class StardustAmpliflyer : SpecificCard
{	
	public StardustAmpliflyer() {}

	public override void Init ()
	{
		parent.cardName = "Stardust Ampliflyer";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Elemental;
		
		parent.cardType = CardTypeEnum.Ally;
		
		parent.castCost = 5;
		
		parent.attack = 4;
		parent.maxHealth = 5;
	}
	
	public override bool CanCast ()
	{
		return CanCastOnlyOneAlly ();
	}
	
	public override void OnBaseAttackGain ()
	{
		if(GameModel.CheckCanUsePassiveAbilities (parent) == false)
			return;

		for(int i = 0; i < GameModel.AlliesCount (parent.ownerSide); i++)
		{
			ShadowEraCard card = GameModel.GetAlly (parent.ownerSide, i);
			// Skipping itself keeps the boost from adding to its own stats.
			if(card != parent)
				card.GainBaseAttack (1);
		}
	}
	
	public override void OnHealthGain ()
	{
		if(GameModel.CheckCanUsePassiveAbilities (parent) == false)
			return;

		for(int i = 0; i < GameModel.AlliesCount (parent.ownerSide); i++)
		{
			ShadowEraCard card = GameModel.GetAlly (parent.ownerSide, i);
			if(card != parent)
				card.GainHealth (1);
		}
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
