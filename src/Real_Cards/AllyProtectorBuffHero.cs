/*
 * Defines a hero whose one-target ability, offered only on friendly allies, gives the chosen ally
 * Protector, 1 base attack and 1 health, and plays a buff effect. Nothing happens if that ally is
 * immune to shadow abilities.
 */
using UnityEngine;
using System.Collections.Generic;

////Tala Proudheart
public class AllyProtectorBuffHero : SpecificCard
{
	public AllyProtectorBuffHero() { }
	
	public override void Init()
	{
		parent.cardName = "Tala Proudheart";
	
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.Human | UsableBy.Brute;
		parent.cardType = CardTypeEnum.Hero;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.maxHealth = 30;
		parent.usesShadowEnergy = true;
	}

	public override int AbilityCost()
	{
		return 3;
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	public override void OnUseAbility()
	{
		if(targets[0].cardScript.IsImmuneToShadowAbilities()) {
			return;
		}

		// Bitwise OR adds Protector and keeps any keywords the ally already has.
		targets[0].keywords |= KeywordAbilities.Protector;
		targets[0].GainBaseAttack(1);
		targets[0].GainHealth(1);
		DoEffect("sfx/PriestBuff", targets[0], 3.0f);
	}
	/// <summary>
	/// The ability is offered only when at least one friendly ally can fill targets[0].
	/// </summary>
	public override bool CanUseAbility()
	{
		return GetAbilityTargets().Count > 0;
	}
	public override List<ShadowEraCard> GetAbilityTargets()
	{
		return GetTargets_FriendlyAllies();
	}
	public override void StartTargeting()
	{
		MoveCameraToPlayer();
	}
}
