/*
 * A Rogue ability aimed at one enemy item. OnCast deals 99 damage to the item if GameModel says it
 * can be destroyed, gives the caster's side a new resource and discards the card. Input is blocked
 * around the whole sequence.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemDestroyerCard : SpecificCard {
	public ItemDestroyerCard() {}

	public override void Init() {
		this.parent.rarity = RarityEnum.Uncommon;
		this.parent.usableBy = UsableBy.Rogue;
		this.parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;
	}
	
	public override int NumberOfTargets() {
		return 1;
	}
	
	public override List<ShadowEraCard> GetTargets() {
		return GetTargets_AllEnemyItemsOnly();
	}
	
	public override void StartTargeting() {
		this.targets.Clear();
		MoveToCastPosition();
		MoveCameraToEnemy();
	}

	public override void OnCast() {
		BlockInput(1f);
		MoveCameraToEnemy();

		if(GameModel.CheckCanItemBeDestroyed(targets[0])) {
			targets[0].Damage(99);
		}

		// This runs whether or not the item could be destroyed, so the caster gains a resource
		// even when the target is protected.
		GameModel.CreateResource(parent.ownerSide);

		MoveCastCardToGraveyard();

		BlockInput(1f);
	}

	/// <summary>
	/// Returns true as soon as any enemy item exists, even one that CheckCanItemBeDestroyed will
	/// later refuse.
	/// </summary>
	public override bool CanCast() {
		if(GameModel.EnemyItemsCount() > 0) {
			return true;
		}

		return false;
	}
}
