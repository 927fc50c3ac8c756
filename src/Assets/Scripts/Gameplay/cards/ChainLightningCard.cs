/*
 * A Mage ability costing 4 that deals 3 electric damage to each of up to 2 different enemies and
 * then goes to the graveyard. It can be cast only while an enemy is targetable, and the AI judges
 * targets by the same 3 damage.
 */
using System.Collections.Generic;

public class ChainLightningCard : SpecificCard
{
	public ChainLightningCard()
	{
	}
	
	override public void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ability;

		parent.castCost = 4;
	}
	
	override public bool CanCast()
	{
		if (GetTargets().Count > 0)
			return true;
		return false;
	}		
		
	override public List<ShadowEraCard> GetTargets()
	{
		return GetTargets_DifferentEnemies();
	}
	
	override public int NumberOfTargets()
	{
		return 2;
	}
	
	override public void OnCast()
	{
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		
		for (int i = 0; i < targets.Count; ++i)
		{
			DoEffect( "sfx/Lightning", targets[i], 3.5f );
			targets[i].Damage(3, 1.5f, GameModel.GetHero(), false, false, AttackTypeEnum.Electric);
		}
		// Clearing after the loop leaves no chosen enemy in the list once the cast is done.
		targets.Clear();
		MoveCastCardToGraveyard();
	}
	
	override public ShadowEraCard AI_PickBestTarget()
	{
		// The 3 here matches the damage OnCast deals.
		return BestTargetForDamage(GetTargets(), 3);
	}
}
