/*
 * Defines a hero whose ability marks one friendly ally. The marked ally gains 1 attack, counts as
 * having Ambush and does not exhaust after its first attack, so it can attack twice. OnTurnEnd
 * clears the flag and the mark and refreshes that ally's attack. OnCardReset drops the mark if the
 * card is reset.
 */
using UnityEngine;
using System.Collections.Generic;
//Ythan Redthorn
public class MarkedAllyAttackHero : SpecificCard
{
	public MarkedAllyAttackHero() { }
	
	public override void Init()
	{
		parent.cardName = "Ythan Redthorn";

		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.Human | UsableBy.Tracker;
		parent.cardType = CardTypeEnum.Hero;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.maxHealth = 28;
		parent.usesShadowEnergy = true;
	}

	public override int AbilityCost()
	{
		return 4;
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	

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
		// Clears any earlier pick before the new target is chosen.
		targets.Clear();
		MoveCameraToPlayer();
	}
	public override void OnUseAbility()
	{
		if(targets[0].cardScript.IsImmuneToShadowAbilities()) {
			return;
		}

		usedAbility = true;
		usedOn = targets[0];
		// Refreshing right after marking makes the +1 from GetAttackValueChange show at once.
		usedOn.UpdateAttack();
	}
	public override void OnTurnEnd()
	{
		usedAbility = false;
		if(usedOn != null) {
			usedOn.UpdateAttack();
		}
		usedOn = null;
	}
	
	/// <summary>
	/// Returns false only for the marked ally while the flag is set and before its second attack.
	/// For example, attackCount 1 gives false and the ally stays ready, while attackCount 2 gives
	/// true.
	/// </summary>
	public override bool CheckShouldExhaustAfterAttack(ShadowEraCard check)
	{
		if(!usedAbility)
			return true;
		if(usedOn != check)
			return true;
		if(check.attackCount >= 2)
			return true;
			return false;
	}
	public override int GetAttackValueChange(ShadowEraCard card)
	{
		// Depends only on usedOn, so the bonus lasts while the mark is set.
		if(usedOn != card)
			return 0;
		return 1;
	}
	/// <summary>
	/// Dropping the mark on reset keeps the bonuses from following the card.
	/// </summary>
	public override void OnCardReset(ShadowEraCard card)
	{
		if(card == usedOn) {
			usedOn = null;
		}
	}
	
	public override bool CheckHasAmbush(ShadowEraCard check)
	{
		if(check != usedOn)
			return false;
		return true;
	}
	bool usedAbility;
	ShadowEraCard usedOn;
}
