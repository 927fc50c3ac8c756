/*
 * A Mage ability costing 4 that deals 2 magic damage to each of up to 4 different enemies and then
 * goes to the graveyard. It can be cast only while at least one enemy is targetable, and the AI
 * judges targets by that same 2 damage.
 */
using System.Collections.Generic;

public class ArcaneBarrageCard : SpecificCard
{
	public ArcaneBarrageCard()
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
		return 4;
	}
	
	override public void OnCast()
	{	
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		
		// Each chosen target gets its own effect and hit, so choosing fewer than 4 enemies simply
		// shortens the loop.
		for (int i = 0; i < targets.Count; ++i)
		{
			DoEffect( "sfx/ArcaneMage", targets[i], 6.0f );
			targets[i].Damage(2, 4.0f, GameModel.GetHero(), false, false, AttackTypeEnum.Magic);
		}
		// Emptying the list once every chosen enemy has been hit leaves no targets behind after
		// the cast.
		targets.Clear();
		MoveCastCardToGraveyard();
	}
	
	override public ShadowEraCard AI_PickBestTarget()
	{
		return BestTargetForDamage(GetTargets(), 2);
	}
}
