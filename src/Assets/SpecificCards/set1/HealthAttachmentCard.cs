/*
 * Defines an attachment Ability card that raises one friendly ally's health by 5. It can be cast
 * only when the attachment target list is not empty. OnCast attaches the card, recalculates the
 * target's health and plays a buff effect. GetHealthValueChange supplies the +5 for as long as the
 * card is attached.
 */
using UnityEngine;
using System.Collections.Generic;

public class HealthAttachmentCard:SpecificCard
{
	public HealthAttachmentCard()
	{
		
	}
	public override void Init ()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 2;
	}
	public override bool CanCast ()
	{
		if(GetTargets().Count > 0)return true;
		return false;
	}
	public override int NumberOfTargets ()
	{
		return 1;
	}
	public override List<ShadowEraCard> GetTargets ()
	{
		return GetTargets_FriendlyAllies_ForAttachment();
	}
	public override void StartTargeting ()
	{
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	public override void OnCast ()
	{
		ShadowEraCard target = targets[0];
		parent.attachedTo = targets[0];
		target.AttachCard(parent);
		// Health is recalculated right after attaching so the +5 from GetHealthValueChange shows
		// at once.
		target.UpdateHealth();
		DoEffect("sfx/PriestBuff",targets[0],3f);
	}
	public override int GetHealthValueChange (ShadowEraCard card)
	{
		// Every card other than the one this card is attached to gets no change.
		if(card != parent.attachedTo)return 0;
		return 5;
	}
}
