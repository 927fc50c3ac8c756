/*
 * Defines an epic Shadow ally that grows as allies die and has a 3-cost single-target kill
 * ability. OnDestroyed adds 1 base attack and 1 health each time an ally card is destroyed, if
 * this card is still above zero health and can use passives. The ability's target list depends on
 * the current attack, so each growth step widens it. CanUseAbility and AI_PickBestTarget use the
 * same list, and OnUseAbility deals 99 damage to targets[0].
 */
using UnityEngine;
using System.Collections.Generic;

public class GrowOnAllyDeathCard : SpecificCard {

	public GrowOnAllyDeathCard() {}

	public override void Init() {
		parent.rarity = RarityEnum.Epic;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 6;
		parent.attack = 3;
		parent.maxHealth = 6;
		parent.attackType = AttackTypeEnum.Fangs;
	}

	public override void OnDestroyed(ShadowEraCard card)
	{
		// check can use
		if (!GameModel.CheckCanUsePassiveAbilities (parent)) {
			return;
		}

		if (card.cardType != CardTypeEnum.Ally) {
			return;
		}

		// A card at zero or less health gains nothing.
		if (parent.curHealth <= 0) {
			return;
		}

		// gain attack
		parent.GainBaseAttack(1);
		// gain health
		parent.GainHealth(1);
	}

	public override bool CanCast ()
	{
		return CanCastOnlyOneAlly ();
	}

	public override int NumberOfAbilityTargets ()
	{
		return 1;
	}

	public override int AbilityCost ()
	{
		return 3;
	}

	public override List<ShadowEraCard> GetAbilityTargets()
	{
		// add the enemy allies
		List<ShadowEraCard> l = new List<ShadowEraCard> ();

		// enemy allies
		for (int i = 0; i < GameModel.EnemyAlliesCount (); i++) {
			ShadowEraCard tmpCard = GameModel.GetEnemyAlly (i);
			// The cost check is strict. At attack 3, allies costing 0 to 2 qualify but an ally
			// costing 3 does not; after one growth step, cost 3 qualifies too.
			if (tmpCard.castCost < parent.attack && tmpCard.CanBeTargetedBy (parent)) {
				l.Add (tmpCard);
			}
		}

		// allied allies
		for (int i = 0; i < GameModel.AlliesCount (); i++) {
			ShadowEraCard tmpCard = GameModel.GetAlly (i);

			// This card is excluded from its own targets, and friendly allies are listed after
			// enemy allies.
			if (tmpCard != parent && tmpCard.castCost < parent.attack && tmpCard.CanBeTargetedBy (parent)) {
				l.Add (tmpCard);
			}
		}
		return l;
	}

	public override void StartTargeting ()
	{
		targets.Clear();
		MoveCameraToEnemy ();
	}

	public override bool CanUseAbility()
	{
		if (GetAbilityTargets ().Count > 0) {
			return true;
		}
		return false;
	}
	
	public override void OnUseAbility() {
		// 99 damage is far above this card set's health values, so the target is in effect
		// destroyed.
		targets[0].Damage(99, 0f, parent);
	}

	public override ShadowEraCard AI_PickBestTarget ()
	{
		// pick a target
		ShadowEraCard bestTarget = null;
		int bestScore = -9999; // -inf

		// loop all targets
		for (int i = 0; i < GetAbilityTargets ().Count; i++) {
			ShadowEraCard curCard = GetAbilityTargets () [i];
			// Score is cost plus health plus attack. An enemy with cost 2, health 3 and attack 1
			// scores 6, and a friendly ally with the same stats scores -6. With nonnegative stats,
			// any enemy beats any friendly ally, and a friendly ally is picked only when no enemy
			// qualifies. On a tie the earlier card is kept, and an empty list returns null.
			int curScore = curCard.castCost + curCard.curHealth + curCard.attack;

			// do the opposite if its not the same owner
			if (curCard.ownerSide == parent.ownerSide) {
				curScore = -curScore;
			}

			// is it a better target?
			if (curScore > bestScore) {
				bestScore = curScore;
				bestTarget = curCard;
			}
		}
		return bestTarget;
	}
}
