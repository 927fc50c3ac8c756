/*
 * Defines a Twilight Tribe ally whose free, always available ability adds three base attack, after
 * which the ally is damaged at turn end.
 */
using UnityEngine;

public class TwilightOpportunistCard : SpecificCard {
	private bool usedAbility = false;
	
	public TwilightOpportunistCard() {
	}
	
	public override void Init() {
		parent.cardName = "Twilight Opportunist";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.TwilightTribe;
		parent.castCost = 2;
		parent.attack = 0;
		parent.maxHealth = 4;
	}
	
	public override int AbilityCost() {
		return 0;
	}
	
	public override bool CanUseAbility() {
		return true;
	}
	
	public override void OnUseAbility() {
		usedAbility = true;
		parent.GainBaseAttack(3);
	}
	
	/// <summary>
	/// The flag is a bool, so several uses in one turn still lead to a single Damage call. The flag
	/// is cleared afterwards.
	/// </summary>
	public override void OnTurnEnd() {
		if (usedAbility) {
			parent.Damage();
			usedAbility = false;
		}
	}
}
