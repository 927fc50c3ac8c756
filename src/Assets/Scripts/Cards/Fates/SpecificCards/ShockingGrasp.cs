/*
 * Attachment placed on an enemy ally that deals 2 electric damage on cast and, while attached,
 * makes CheckCanUseAbilities false for its host. Both effects are skipped when the host is immune
 * to enemy attachments.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShockingGrasp : SpecificCard
{	
	public ShockingGrasp() {}

	public override void Init ()
	{
		parent.cardName = "Shocking Grasp";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		
		parent.castCost = 2;
	}
	
	public override bool CanCast ()
	{
		return GetTargets ().Count > 0;
	}
	
	public override List<ShadowEraCard> GetTargets ()
	{
		return GetTargets_EnemyAllies_ForAttachment ();
	}
	
	public override int NumberOfTargets ()
	{
		return 1;
	}
	
	public override void StartTargeting ()
	{
		targets.Clear ();
		MoveToCastPosition ();
		MoveCameraToEnemy ();
	}
	
	public override void OnCast ()
	{
		targets[0].AttachCard (parent);
		// attachedTo is set before the immunity check, since that check and CheckCanUseAbilities
		// both read it.
		parent.attachedTo = targets[0];
		
		if(GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo))
			return;
		
		targets[0].Damage (2, 0.5f, parent, false, false, AttackTypeEnum.Electric);
	}
	
	public override bool CheckCanUseAbilities (ShadowEraCard card)
	{
		if(card != parent.attachedTo)
			return true;
		
		if(GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo))
			return true;
		
		return false;
	}
}
