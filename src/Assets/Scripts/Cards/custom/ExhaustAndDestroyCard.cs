/*
 * A two-target Rogue ability. The first target is one of the caster's ready allies and the second
 * is an enemy ally. OnCast exhausts the first and deals 99 damage to the second, with the first as
 * the source, then discards itself. GetTargets picks its list by how many targets are already
 * chosen, so StartTargeting must clear targets first.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExhaustAndDestroyCard : SpecificCard {
	public ExhaustAndDestroyCard() {}

	public override void Init() {
		this.parent.rarity = RarityEnum.Common;
		this.parent.usableBy = UsableBy.Rogue;
		this.parent.cardType = CardTypeEnum.Ability;
		this.parent.castCost = 3;
	}

	public override int NumberOfTargets() {
		return 2;
	}

	/// <summary>
	/// This check assumes no target has been chosen yet. In that case GetTargets returns the
	/// own-ally list, so casting needs an enemy ally plus at least one eligible own ally.
	/// </summary>
	public override bool CanCast() {
		if(GameModel.EnemyAlliesCount() == 0) {
			return false;
		}

		return (GetTargets().Count > 0);
	}

	public override void StartTargeting() {
		this.targets.Clear();
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	
	public override List<ShadowEraCard> GetTargets() {
		// For the first pick, an own ally qualifies only if it can be targeted, is not exhausted,
		// is not disabled and has a frozenCountdown of 0. Its attack value plays no part.
		if(targets.Count == 0) {
			List<ShadowEraCard> targets = new List<ShadowEraCard>();
			
			for(int i=0; i<GameModel.AlliesCount(); i++) {
				ShadowEraCard target = GameModel.GetAlly(i);
				if(target.CanBeTargetedBy(parent) && !target.isExhausted && !target.IsDisabled() && target.frozenCountdown == 0) {
					targets.Add(target);
				}
			}
		
			return targets;

		} 
		
		// Once a first target is stored, the camera turns to the enemy and enemy allies are
		// offered for the second pick.
		MoveCameraToEnemy();

		return GetTargets_EnemyAllies();
	}

	public override void OnCast() {
		// With a single target, the card goes back to hand and targets are cleared. Resource slots
		// 0 through castCost-1 are each set to MUD_GOLEM for the current side, and no damage is
		// dealt.
		if(targets.Count == 1) {
			GameModel.AddHand(parent);
			targets.Clear();
			
			for(int i=0; i<parent.castCost; i++) {
				GameModel.GetResource(i).SetCard(CardEnum.MUD_GOLEM, GameModel.CurSide());
			}
			
			return;
		}
		
		targets[0].justSummoned = false;
		targets[0].SetExhausted(true);
		
		targets[1].Damage(99, 0.1f, targets[0]);
		
		MoveCastCardToGraveyard();
	}
}
