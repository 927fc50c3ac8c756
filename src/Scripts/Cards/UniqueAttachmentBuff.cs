/*
 * An attachment that gives one friendly ally +2 attack, +1 health and immunity to enemy
 * attachments. It can't be cast while a card with the same number and set is attached to any ally
 * GameModel lists. OnCast attaches before refreshing attack and health, because both changes
 * depend on parent.attachedTo.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class UniqueAttachmentBuff : SpecificCard {
	public UniqueAttachmentBuff() {
		
	}
	
	public override void Init() {
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 4;
	}
	
	public override int NumberOfTargets() {
		return 1;
	}
	
	public override List<ShadowEraCard> GetTargets() {
		return GetTargets_FriendlyAllies_ForAttachment();
	}
	
	public override bool CanCast() {
		// Checks every listed ally's attachedCards. One match on cardNumber and cardSet anywhere
		// blocks the cast, so this check never allows a second copy.
		if (GetTargets().Count == 0) {
			return false;
		}
		
		for (int i=0;i<GameModel.AlliesCount();i++) {
			ShadowEraCard check = GameModel.GetAlly(i);
			for (int j=0;j<check.attachedCards.Count;j++) {
				ShadowEraCard attach = check.attachedCards[j];
				if (attach.cardNumber == parent.cardNumber && attach.cardSet == parent.cardSet) {
					return false;
				}
			}
		}
		return true;
	}
	
	public override void StartTargeting() {
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	
	public override void OnCast() {
		targets[0].AttachCard(parent);
		targets[0].UpdateAttack();
		targets[0].UpdateHealth();
	}
	
	public override int GetAttackValueChange(ShadowEraCard card) {
		if (card != parent.attachedTo) {
			return 0;
		}
		return 2;
	}
	
	public override int GetHealthValueChange(ShadowEraCard card) {
		if (card != parent.attachedTo) {
			return 0;
		}
		return 1;
	}
	
	public override bool CheckImmuneToEnemyAttachments(ShadowEraCard check) {
		if (check != parent.attachedTo) {
			return false;
		}
		return true;
	}
}
