/*
 * Defines an uncommon undead Shadow ally with 0 attack and 4 health that damages enemies both when
 * cast and through a free ability. Casting picks one target from all enemies, then adds this card
 * to the allies and deals 1 damage. The ability targets the same set and deals 2 damage.
 */
using UnityEngine;
using System.Collections.Generic;

public class SummonDamageAllyCard : SpecificCard {

	public SummonDamageAllyCard() {}

	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Undead;
		parent.castCost = 3;
		parent.attack = 0;
		parent.maxHealth = 4;
	}

	/** CAST **/
	public override int NumberOfTargets() {
		return 1;
	}

	public override List<ShadowEraCard> GetTargets ()
	{
		return GetTargets_AllEnemies ();
	}

	public override void StartTargeting ()
	{
		targets.Clear();

		MoveToCastPosition ();
		MoveCameraToEnemy ();
	}

	public override bool CanCast() {
		return CanCastOnlyOneAlly ();
	}

	public override void OnCast() {
		GameModel.AddAlly(parent);
		// A cast with no chosen target still puts the ally into play, just without the damage.
		if (targets.Count > 0) {
			targets [0].Damage (1, 0f, parent);
		}
	}

	/** Ability **/
	public override int NumberOfAbilityTargets() {
		return 1;
	}

	public override int AbilityCost() {
		return 0;
	}

	public override List<ShadowEraCard> GetAbilityTargets() {
		return GetTargets_AllEnemies ();
	}

	public override bool CanUseAbility() {
		return GetAbilityTargets().Count > 0;
	}

	public override void OnUseAbility() {
		MoveCameraToEnemy ();

		if (targets.Count > 0) {
			targets [0].Damage (2, 0f, parent);
		}
	}
}
