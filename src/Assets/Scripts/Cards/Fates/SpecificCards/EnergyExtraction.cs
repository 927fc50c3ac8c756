/*
 * Ability cast in two targeting steps: first a friendly ally to destroy, then an enemy. GetTargets
 * switches lists by how many targets are already chosen, and StartTargeting clears them. OnCast
 * deals 99 damage to the first target, spends one shadow energy, and damages the second target by
 * the first target's cast cost.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnergyExtraction : SpecificCard
{	
	public EnergyExtraction() {}

	public override void Init ()
	{
		parent.cardName = "Energy Extraction";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		
		parent.cardType = CardTypeEnum.Ability;
		
		parent.castCost = 3;
	}
	
	public override bool CanCast ()
	{
		// Castable only when both target lists are non-empty and the hero has at least one shadow
		// energy to pay.
		if(GetFriendlyAllyToKill ().Count > 0 && GetTargets_AllEnemies().Count > 0
		   && GameModel.GetHero (parent.ownerSide).shadowEnergy > 0)
			return true;
		
		return false;
	}
	
	public override int NumberOfTargets ()
	{
		return 2;
	}
	
	List<ShadowEraCard> GetFriendlyAllyToKill ()
	{
		List<ShadowEraCard> targets = new List<ShadowEraCard> ();
		
		for(int i = 0; i < GameModel.AlliesCount (); i++)
		{
			ShadowEraCard ally = GameModel.GetAlly (i);
			
			if(ally.CanBeTargetedBy (parent) && ally.CanBeDamaged (false))
			{
				targets.Add (ally);
			}
		}
		
		return targets;
	}
	
	public override List<ShadowEraCard> GetTargets ()
	{
		if(targets.Count == 0)
			return GetFriendlyAllyToKill ();
		
		MoveCameraToEnemy ();
		return GetTargets_AllEnemies ();
	}
	
	public override void StartTargeting ()
	{
		MoveToCastPosition ();
		targets.Clear ();
		
		MoveCameraToPlayer ();
	}
	
	public override void OnCast ()
	{
		targets[0].Damage (99, 2.0f, GameModel.GetHero ());
		GameModel.GetHero ().SetShadowEnergy (GameModel.GetHero ().shadowEnergy -1);
		
		// The second hit uses the sacrificed ally's cast cost, so sacrificing a cost-4 ally deals
		// 4 damage.
		if(targets.Count > 1)
			targets[1].Damage (targets[0].castCost, 0.5f, parent, false, false);
		
		MoveCastCardToGraveyard ();
	}
}
