/*
 * Valnotec ability with two targets picked in order. First comes a friendly ally that is
 * targetable, not disabled and not frozen. Second comes an enemy ally of cost 4 or less.
 * GetTargets decides which list to offer by how many targets are already held. A full cast
 * destroys the enemy ally with 99 damage credited to the friendly ally.
 */
using UnityEngine;
using System.Collections.Generic; 

public class DeathFromAbove : SpecificCard
{
	public DeathFromAbove() 
	{
	}
	
	// Useful for setting name, cardtype, castcost, etc.
	public override void Init() {
		parent.cardName = "Death from Above";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;
	}
	
	public override int NumberOfTargets() {
		return 2;
	}
	
	public override bool CanCast() {
		// Both steps need a candidate. The enemy list is checked first and independently of the
		// friendly one.
		if (GetEnemyTargets().Count == 0) {
			return false;
		}
		return GetTargets().Count > 0;
	}
	
	public override void StartTargeting() {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToPlayer();
    }
	
	private List<ShadowEraCard> GetEnemyTargets() {
		List<ShadowEraCard> retVal = new List<ShadowEraCard>();
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
			ShadowEraCard target = GameModel.GetEnemyAlly(i);
			// Enemy candidates are checked with CanBeTargetedBy(null), while friendly ones use
			// parent.
			if (target.CanBeTargetedBy(null) && target.castCost <= 4) {
				retVal.Add(GameModel.GetEnemyAlly(i));
			}
		}
		return retVal;
	}
	
	public override List<ShadowEraCard> GetTargets()
	{
		if (targets.Count == 0) {
			List<ShadowEraCard> retVal = new List<ShadowEraCard>();
			for (int i = 0; i < GameModel.AlliesCount(); i++) {
				ShadowEraCard target = GameModel.GetAlly(i);
				if (target.CanBeTargetedBy(parent) && !target.IsDisabled() && target.frozenCountdown == 0) {
					retVal.Add(target);
				}
			}
			return retVal;
		}
		else {
			// Asking for targets after the first pick also moves the camera to the enemy side.
			MoveCameraToEnemy();
			return GetEnemyTargets();
		}
	}
	
	public override void OnCast()
	{
		// With only one target held, the card goes back to hand, targets are cleared, and
		// resources 0 to castCost-1 (0 and 1 for cost 2) get SetCard(0, CurSide()).
		if (targets.Count == 1) {
			GameModel.AddHand(parent);
			targets.Clear();
			for (int i = 0; i < parent.castCost; i++) {
				GameModel.GetResource(i).SetCard(0, GameModel.CurSide());
			}
		}
		else {
			// With both targets, targets[1] (the enemy) takes 99 damage from targets[0] (the
			// friendly ally).
			targets[1].Damage(99, 0.1f, targets[0]);
			targets.Clear();
			MoveCastCardToGraveyard();
		}
	}
}
