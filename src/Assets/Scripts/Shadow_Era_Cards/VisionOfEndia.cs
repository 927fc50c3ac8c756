/*
 * Attachment cast on one enemy ally chosen by GetTargets_EnemyAllies_ForAttachment. For the
 * attached ally it reports a damage reduction equal to the negated incoming damage, unless that
 * ally is immune to enemy attachments.
 */
using UnityEngine;
using System.Collections.Generic;

public class VisionOfEndia : SpecificCard {
	public VisionOfEndia(){}
	public override void Init(){
		parent.cardName = "Vision of Endia";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 3;
	}
	public override bool CanCast(){
		return GetTargets().Count>0;
	}
	public override List<ShadowEraCard> GetTargets(){
		return GetTargets_EnemyAllies_ForAttachment();
	}
	public override int NumberOfTargets(){
		return 1;
	}
	public override void StartTargeting(){
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToEnemy();
	}
	public override void OnCast(){
		targets[0].AttachCard(parent);
		// attachedTo is assigned explicitly so that GetDamageReduction can compare the checked
		// card against it.
		parent.attachedTo = targets[0];
	}
	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType){
		if(check!=parent.attachedTo)return 0;
		if(GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo))return 0;
		// Example: 4 incoming damage returns -4, while any other card returns 0.
		return -damage;
	}
}
