/*
 * An attachment that gives one friendly ally +1 attack and makes parent.ownerSide draw two cards
 * when it is detached with dontKill false. OnCast attaches before UpdateAttack because the bonus
 * is keyed on parent.attachedTo.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class DrawOnDetachAttachment : SpecificCard {
	public DrawOnDetachAttachment() {
		
	}
	
	public override void Init() {
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 3;
	}
	
	public override int NumberOfTargets() {
		return 1;
	}
	
	public override bool CanCast() {
		return (GetTargets().Count > 0);
	}
	
	public override List<ShadowEraCard> GetTargets() {
		return GetTargets_FriendlyAllies_ForAttachment();
	}
	
	public override void StartTargeting() {
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	
	public override void OnCast() {
		targets[0].AttachCard(parent);
		targets[0].UpdateAttack();
	}
	
	public override int GetAttackValueChange(ShadowEraCard card) {
		if (card != parent.attachedTo) {
			return 0;
		}
		return 1;
	}
	public override void Detatch(bool dontKill, bool parentLeftPlay) {
		// The draws happen before base.Detatch runs; when dontKill is true only the base detach
		// runs.
		if (!dontKill) {
			GameModel.Draw(parent.ownerSide);
			GameModel.Draw(parent.ownerSide);
		}
		base.Detatch(dontKill, parentLeftPlay);
	}
}
