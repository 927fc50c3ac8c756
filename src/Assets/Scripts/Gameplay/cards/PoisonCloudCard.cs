/*
 * A Mage ability costing 4 that poisons one enemy, credited to its caster's hero. Enemies that are
 * already poisoned are removed from the targets. The poison and the move to the graveyard happen
 * only in the OnAnimationDone callback handed to DoEffect.
 */
using System.Collections.Generic;

public class PoisonCloudCard : SpecificCard
{
	public PoisonCloudCard()
	{
	}
	
	override public void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ability;

		// Casting cost
		parent.castCost = 4;
	}
	
	override public int NumberOfTargets()
	{
		return 1;
	}
	
	override public List<ShadowEraCard> GetTargets()
	{				
		List<ShadowEraCard> temp = GetTargets_AllEnemies();
		for (int i = 0; i < temp.Count; ++i)
		{
			if (temp[i].isPoisoned == true)
			{
				temp.Remove( temp[i] );
				--i; // Move back and double check our new i
			}
		}
		return temp; 
	}
	
	
	override public void OnCast()
	{
		DoEffect("sfx/PoisonGasMage", targets[0], 2.0f, OnAnimationDone );
	}
	
	public void OnAnimationDone()
	{
		targets[0].Poison( GameModel.GetHero(parent) );

		MoveCastCardToGraveyard();
	}
	
	override public bool CanCast()
	{
		if( GetTargets().Count > 0 ) return true;
		return false;
	}
	
	
	override public ShadowEraCard AI_PickBestTarget()
	{
		// The AI judges the poison as 1 damage.
		return BestTargetForDamage(GetTargets(), 1);
	}
	
}
