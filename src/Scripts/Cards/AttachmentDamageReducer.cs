/*
 * An attachment for one friendly ally that lowers non-combat damage to that ally by the number of
 * cards attached to it, capped at the incoming damage. It changes no stats, so OnCast only
 * attaches.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class AttachmentDamageReducer : SpecificCard {
	public AttachmentDamageReducer() {
		
	}
	
	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 2;
	}
	
	public override int NumberOfTargets() {
		return 1;
	}
	
	public override void StartTargeting() {
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	
	public override List<ShadowEraCard> GetTargets() {
		return GetTargets_FriendlyAllies_ForAttachment();
	}
	
	public override bool CanCast() {
		return (GetTargets().Count > 0);
	}
	
	public override void OnCast() {
		targets[0].AttachCard(parent);
	}
	
	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
		if (check != parent.attachedTo) {
			return 0;
		}
		if (isCombatDamage) {
			return 0;
		}
		// The result is min(count, damage). With 1 attachment and 3 damage it returns 1; with 3
		// attachments and 2 damage it returns 2. The reduction never exceeds the damage.
		int count = parent.attachedTo.AttachedCardsCount();
		if (count < damage) {
			return count;
		}
		return damage;
	}
}
