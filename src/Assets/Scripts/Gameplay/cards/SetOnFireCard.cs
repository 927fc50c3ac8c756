/*
 * A Mage ability costing 4 that sets one enemy on fire, credited to its caster's hero. Enemies
 * already on fire are skipped. The burn and the move to the graveyard wait for the AnimationDone
 * callback passed to DoEffect.
 */
using System.Collections.Generic;

public class SetOnFireCard : SpecificCard
{
	public SetOnFireCard()
	{
	}
	
	override public void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ability;

		parent.castCost = 4;
	}
			
	override public int NumberOfTargets()
	{
		return 1;
	}
	
	override public List<ShadowEraCard> GetTargets()
	{				
		List<ShadowEraCard> temp = GetTargets_AllEnemies();
		// The --i step after a removal keeps the loop from skipping the entry that slides into the
		// removed slot.
		for (int i = 0; i < temp.Count; ++i)
		{
			if (temp[i].isOnFire == true)
			{
				temp.Remove( temp[i] );
				--i; // Move back and double check our new i
			}
		}
		return temp; 
	}
	
	override public void OnCast()
	{
		DoEffect( "sfx/FlameMage", targets[0], 3.0f, AnimationDone );
	}
	
	public void AnimationDone()
	{
		targets[0].SetOnFire( GameModel.GetHero(parent) );
		MoveCastCardToGraveyard();
	}
	
	override public bool CanCast()
	{
		if( GetTargets().Count > 0 ) return true;
		return false;
	}
	
	override public ShadowEraCard AI_PickBestTarget()
	{
		// The AI weighs the burn as 1 damage.
		return BestTargetForDamage(GetTargets(), 1);
	}
}
