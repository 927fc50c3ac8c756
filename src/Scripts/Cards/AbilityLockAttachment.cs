/*
 * A 2-cost attachment that goes on one friendly ally. While attached, it adds 2 to that ally's
 * attack and makes CheckCanUseAbilities return false for that ally only; every other card gets
 * true.
 */
using SharpUnit;
	
public class AbilityLockAttachment : SpecificCard {
	public AbilityLockAttachment() {
		
	}
	
	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 2;
	}
	
	public override bool CheckCanUseAbilities(ShadowEraCard check) {
		if (check != parent.attachedTo) {
			return true;
		}
		return false;
	}
	
	public override int NumberOfTargets() {
		return 1;
	}
	
	public override bool CanCast() {
		return (GetTargets().Count > 0);
	}
	
	public override System.Collections.Generic.List<ShadowEraCard> GetTargets() {
		return GetTargets_FriendlyAllies_ForAttachment();
	}
	
	public override void StartTargeting() {
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	
	public override int GetAttackValueChange(ShadowEraCard card) {
		if (card != parent.attachedTo) {
			return 0;
		}
		return 2;
	}
	
	public override void OnCast() {
		// Attach first: GetAttackValueChange compares against parent.attachedTo, so the
		// UpdateAttack call on the next line only sees the +2 once the attachment is in place.
		targets[0].AttachCard(parent);
		parent.attachedTo.UpdateAttack();
	}
}
