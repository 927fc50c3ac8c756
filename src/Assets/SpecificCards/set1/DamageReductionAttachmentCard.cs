/*
 * Defines an Ability card of the Attachment subtype with one target. The player picks one target
 * from the friendly-ally list meant for attachments. On cast, the card attaches itself to that
 * target. While it stays attached, its damage-reduction hook lowers damage by 1 for that target
 * only.
 */
using UnityEngine;
using System.Collections.Generic;

public class DamageReductionAttachmentCard:SpecificCard
{
	public DamageReductionAttachmentCard()
	{
		
	}
	public override void Init ()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 2;
	}
	public override int NumberOfTargets ()
	{
		return 1;
	}
	public override void StartTargeting ()
	{
		// Clearing earlier picks first means targets[0] in OnCast is the ally chosen during this
		// targeting pass.
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	public override List<ShadowEraCard> GetTargets ()
	{
		return GetTargets_FriendlyAllies_ForAttachment();
	}
	public override void OnCast ()
	{
		ShadowEraCard target = targets[0];
		// attachedTo must be set here because GetDamageReduction compares against it to decide
		// which card gets the reduction.
		parent.attachedTo = targets[0];
		target.AttachCard(parent);
	}
	/// <summary>
	/// Returns 1 only for the attached card and 0 for every other card, whatever the damage amount,
	/// attacker or damage type.
	/// </summary>
	public override int GetDamageReduction (ShadowEraCard check, int damage, ShadowEraCard attacker,bool isCombatDamage,AttackTypeEnum damageType)
	{
		if(check == parent.attachedTo)
			return 1;
		return 0;
	}
}
