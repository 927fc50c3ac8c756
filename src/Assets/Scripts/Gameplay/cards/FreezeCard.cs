/*
 * Casting plays the freeze effect on one enemy ally and passes AnimationDone as the callback. The
 * 3.0 freeze and the move to the graveyard therefore happen only when that callback runs, not
 * inside OnCast.
 */
using System.Collections.Generic;

public class FreezeCard : SpecificCard
{
	private int turnCountdown;

	public FreezeCard()
	{
	}
	
	override public void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ability;

		parent.castCost = 3;
	}
	
	override public int NumberOfTargets()
	{
		return 1;
	}
	
	override public List<ShadowEraCard> GetTargets()
	{
		return GetTargets_EnemyAllies();
	}
	
	override public void OnCast()
	{
		DoEffect("sfx/FreezeMage", targets[0], 2.0f, AnimationDone );
	}
	
	public void AnimationDone()
	{
		targets[0].Freeze(3.0f);
		MoveCastCardToGraveyard();		
	}	
	
	override public ShadowEraCard AI_PickBestTarget()
	{
		// The target is chosen to be disabled rather than by damage, because this card deals no
		// damage.
		return BestTargetToDisable( GetTargets() );
	}
}
